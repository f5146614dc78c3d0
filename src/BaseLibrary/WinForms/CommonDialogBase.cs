namespace BaseLibrary.WinForms {
   using System.Drawing;
   using System.IO;
   using System.Windows.Forms;

   /// <summary>
   /// Common dialog base.
   /// </summary>
   public class CommonDialogBase : Form {
      /// <summary>
      /// Initializes a new instance of the <see cref="CommonDialogBase"/> class.
      /// </summary>
      public CommonDialogBase () {
         // set font and position
         Font = SystemFonts.MessageBoxFont;
         StartPosition = ParentForm == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;

         // remove minimized and maximized box
         FormBorderStyle = FormBorderStyle.FixedDialog;
         // A fixed dialog is not meant to be resized, so minimize and maximize are turned off.
         MinimizeBox = false;
         MaximizeBox = false;
      }

      /// <summary>
      /// Sets the default caption.
      /// </summary>
      public void SetDefaultCaption () {
         // A caption still equal to the class name, or blank, is replaced by the executable's name
         // without extension. For example "Tool.exe" gives "Tool".
         if ( Text == GetType().Name || string.IsNullOrWhiteSpace(Text) ) {
            Text = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
         }
      }
   }
}
