/*
 * A modal license dialog shows agreement text read-only and reports whether the user agreed. The
 * static Show methods create the dialog, load the text through AgreementText, run it modally and
 * dispose it, returning true only for a Yes result, which only the Agree button sets. Decline sets
 * No and is also the CancelButton, so Escape declines too. When the form loads, the caption
 * becomes the executable name plus " License Agreement" and focus goes to Decline. The copy button
 * copies the text as plain text and RTF, and is shown only on STA threads.
 */
namespace BaseLibrary {
   using System;
   using System.ComponentModel;
   using System.Threading;
   using System.Windows.Forms;
   using WinForms;

   /// <summary>
   /// Eula Dialog.
   /// </summary>
   public class EulaDialog : CommonDialogBase {
      private IContainer components;
      private Label lblPrompt;
      private Button cmdDecline;
      private Button cmdAgree;
      /// <summary>
      /// AgreementText reads and writes this box's Text, so the agreement is handled as plain text;
      /// the copy handler also exports its Rtf form.
      /// </summary>
      private RichTextBox rtfLongText;
      private Button cmdCopyToClipboard;

      /// <summary>
      /// Shows the specified owner.
      /// </summary>
      /// <param name="owner">The owner.</param>
      /// <param name="agreementText">The agreement text.</param>
      /// <returns>True or false.</returns>
      public static bool Show(IWin32Window owner, string agreementText) {
         // The using block disposes the dialog after the modal loop ends; the result is read
         // before disposal, so callers get only a bool.
         using ( EulaDialog dlg = new EulaDialog() ) {
            dlg.AgreementText = agreementText;
            // Agree yields Yes and Decline or Escape yields No; closing through the title bar
            // gives another result, so only Agree returns true.
            return dlg.ShowDialog(owner) == DialogResult.Yes;
         }
      }

      /// <summary>
      /// Shows the specified message.
      /// </summary>
      /// <param name="agreementText">The agreement text.</param>
      public static bool Show(string agreementText) {
         return Show(null, agreementText);
      }

      /// <summary>
      /// Default constructor.
      /// </summary>
      public EulaDialog() {
         // This must run before the lines below, because they touch controls such as
         // cmdCopyToClipboard that only exist once it has created them.
         InitializeComponent();

         Font = System.Drawing.SystemFonts.MessageBoxFont;
         // ParentForm is read while the dialog is still being built, before ShowDialog gives it an
         // owner.
         StartPosition = ParentForm == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
         FormBorderStyle = FormBorderStyle.FixedDialog;
         MinimizeBox = false;
         MaximizeBox = false;

         // Clipboard calls need a single-threaded apartment, so the copy button is hidden on other
         // threads and its handler cannot be reached there.
         bool isSTAThread = (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA);
         cmdCopyToClipboard.Visible = isSTAThread;
      }

      /// <summary>
      /// Gets or sets the agreement text.
      /// </summary>
      /// <value>The agreement text.</value>
      public string AgreementText {
         get { return rtfLongText.Text; }
         set { rtfLongText.Text = value; }
      }

      /// <summary>
      /// set focus to decline button
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="e">The EventArgs.</param>
      private void EulaDialog_Load(object sender, EventArgs e) {
         // This must come before the append: it replaces the caption only while it still equals
         // the type name "EulaDialog" or is blank, so with MyApp.exe the caption ends as "MyApp
         // License Agreement".
         SetDefaultCaption();

         Text += " License Agreement";
         // Initial focus goes to Decline rather than Agree.
         cmdDecline.Focus();
      }

      /// <summary>
      /// Copies the agreement text to the clipboard.
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
      private void cmdCopyToClipboard_Click(object sender, EventArgs e) {
         DataObject dataObj = new DataObject();
         // The box's text separates lines with "\n" alone, so each one becomes Environment.NewLine
         // (for example "a\nb" becomes "a\r\nb" on Windows) so that plain-text pastes keep their
         // line breaks.
         dataObj.SetText(rtfLongText.Text.Replace("\n", Environment.NewLine));
         // The same DataObject also carries the RTF form, so targets that accept rich text can use
         // it instead of the plain text.
         dataObj.SetData(DataFormats.Rtf, rtfLongText.Rtf);
         Clipboard.SetDataObject(dataObj);
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing) {
         // Only an explicit Dispose call releases components; the base class is always called so
         // the form's own resources go too.
         if ( disposing ) {
            if ( components != null ) {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Initializes the component.
      /// </summary>
      private void InitializeComponent () {
         this.lblPrompt = new System.Windows.Forms.Label();
         this.cmdDecline = new System.Windows.Forms.Button();
         this.cmdAgree = new System.Windows.Forms.Button();
         this.rtfLongText = new System.Windows.Forms.RichTextBox();
         this.cmdCopyToClipboard = new System.Windows.Forms.Button();
         // Layout is suspended while the controls are set up and resumed at the end, so it is
         // calculated once rather than after each property change.
         this.SuspendLayout();
         // 
         // lblPrompt
         // 
         this.lblPrompt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.lblPrompt.Location = new System.Drawing.Point(12, 9);
         this.lblPrompt.Name = "lblPrompt";
         this.lblPrompt.Size = new System.Drawing.Size(401, 19);
         this.lblPrompt.TabIndex = 0;
         this.lblPrompt.Text = "Please read this text carefully:";
         // 
         // cmdDecline
         // 
         this.cmdDecline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         // Turning off validation lets Decline close the dialog even if validation would otherwise
         // block it.
         this.cmdDecline.CausesValidation = false;
         this.cmdDecline.DialogResult = System.Windows.Forms.DialogResult.No;
         this.cmdDecline.Location = new System.Drawing.Point(338, 279);
         this.cmdDecline.Name = "cmdDecline";
         this.cmdDecline.Size = new System.Drawing.Size(75, 23);
         this.cmdDecline.TabIndex = 2;
         this.cmdDecline.Text = "Decline";
         this.cmdDecline.UseVisualStyleBackColor = true;
         // 
         // cmdAgree
         // 
         this.cmdAgree.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.cmdAgree.DialogResult = System.Windows.Forms.DialogResult.Yes;
         this.cmdAgree.Location = new System.Drawing.Point(257, 279);
         this.cmdAgree.Name = "cmdAgree";
         this.cmdAgree.Size = new System.Drawing.Size(75, 23);
         this.cmdAgree.TabIndex = 3;
         this.cmdAgree.Text = "Agree";
         this.cmdAgree.UseVisualStyleBackColor = true;
         // 
         // rtfLongText
         // 
         this.rtfLongText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.rtfLongText.BackColor = System.Drawing.SystemColors.Window;
         this.rtfLongText.Location = new System.Drawing.Point(15, 31);
         this.rtfLongText.Name = "rtfLongText";
         this.rtfLongText.ReadOnly = true;
         this.rtfLongText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
         this.rtfLongText.Size = new System.Drawing.Size(398, 233);
         this.rtfLongText.TabIndex = 1;
         // With TabStop off, Tab moves only among the buttons, skipping the read-only text.
         this.rtfLongText.TabStop = false;
         this.rtfLongText.Text = "";
         // 
         // cmdCopyToClipboard
         // 
         this.cmdCopyToClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.cmdCopyToClipboard.Location = new System.Drawing.Point(15, 279);
         this.cmdCopyToClipboard.Name = "cmdCopyToClipboard";
         this.cmdCopyToClipboard.Size = new System.Drawing.Size(75, 23);
         this.cmdCopyToClipboard.TabIndex = 4;
         this.cmdCopyToClipboard.Text = "&Copy Text";
         this.cmdCopyToClipboard.UseVisualStyleBackColor = true;
         this.cmdCopyToClipboard.Click += new System.EventHandler(this.cmdCopyToClipboard_Click);
         // 
         // EulaDialog
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         // This makes Escape act like Decline and return No.
         this.CancelButton = this.cmdDecline;
         this.ClientSize = new System.Drawing.Size(425, 314);
         this.Controls.Add(this.cmdCopyToClipboard);
         this.Controls.Add(this.lblPrompt);
         this.Controls.Add(this.cmdDecline);
         this.Controls.Add(this.cmdAgree);
         this.Controls.Add(this.rtfLongText);
         this.Name = "EulaDialog";
         this.Text = "EulaDialog";
         this.Load += new System.EventHandler(this.EulaDialog_Load);
         this.ResumeLayout(false);
      }
   }
}
