namespace BaseLibrary {
   using System;
   using System.ComponentModel;

   /// <summary>
   /// Provides a collection of methods that supports data conversion.
   /// </summary>
   public static class ConvertEx {
      #region ChangeType

      /// <summary>
      /// Converts the value of a specified object to an equivalent Nullable&lt;&gt;.
      /// </summary>
      /// <param name="value">Represents the object to convert.</param>
      /// <param name="conversionType"></param>
      /// <returns>An object that contains the equivalent Nullable&lt;&gt; type of <paramref name="conversionType"/>.</returns>
      public static object ChangeType(object value, Type conversionType) {
         if ( conversionType == null ) {
            throw new ArgumentNullException("conversionType");
         }
         // For Nullable<T> the value is converted to T, so "5" becomes an int for int?. The boxed
         // int is also a valid int?.
         if ( conversionType.IsGenericType && conversionType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)) ) {
            if ( value == null ) {
               new InvalidCastException();
            }

            NullableConverter nullableConverter = new NullableConverter(conversionType);
            conversionType = nullableConverter.UnderlyingType;
         }
         // A null value with a value type makes Convert.ChangeType throw InvalidCastException.
         // With a reference type the result is null.
         return Convert.ChangeType(value, conversionType);
      }

      #endregion
   }
}
