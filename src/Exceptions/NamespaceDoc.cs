namespace SydaRio.DtmManager.DtmUi.WinFormsControls.Exceptions
{
   /// <summary>
   /// Standalone helper class for the namespace documentation.
   /// </summary>
   internal class NamespaceDoc
   {
   }
}
