namespace BaseLibrary {
   /// <summary>
   /// End User Licenes Agreement
   /// </summary>
   public partial interface IEulaProvider {
      /// <summary>
      /// Returns value indicating if the user has licensed the software or not.
      /// </summary>
      /// <returns><b>true</b> or <b>false</b>.</returns>
      bool HasUserGivenConsent ();
      /// <summary>
      /// Remember that user has licensed the software 
      /// and not show the confirmation screen anymore.
      /// </summary>
      void RememberUserHasGivenConsent ();
   }
}
