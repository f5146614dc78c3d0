namespace BaseLibrary {
   using System;
   using System.ComponentModel;
   using System.Reflection;

   /// <summary>
   /// Represents a enum extension methods.
   /// </summary>
   public static class EnumExtensions {
      /// <summary>
      /// Returns a description of the enumeration, as specified by the <see cref="System.ComponentModel.DescriptionAttribute"/>.
      /// </summary>
      /// <param name="e">Any enumeration value.</param>
      /// <returns>If the enumeration defines a description attribute, its description; otherwise, the name of the value.</returns>
      public static string GetDescription(this Enum e) {
         // Combined flag values and undefined numbers are rejected, because ToString would not
         // give a single field name to look up.
         if ( !Enum.IsDefined(e.GetType(), e) ) {
            throw new ArgumentOutOfRangeException("e");
         }

         DescriptionAttribute[] description;
         // The field is looked up by name. When two names share a value, ToString picks one of
         // them.
         FieldInfo field = e.GetType().GetField(e.ToString());
         object[] attributes = field.GetCustomAttributes(typeof(DescriptionAttribute), false);

         // Without a Description attribute, the value's name is returned.
         if ( (description = attributes as DescriptionAttribute[]) != null && description.Length > 0 ) {
            return description[0].Description;
         }

         return e.ToString();
      }
   }
}
