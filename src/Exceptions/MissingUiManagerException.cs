namespace SydaRio.DtmManager.DtmUi.WinFormsControls.Exceptions
{
   using System;
   using System.Globalization;
   using System.Runtime.Serialization;

   /// <summary>
   /// Exception that is used when there is no ui manager available.
   /// </summary>
   [Serializable]
   public class MissingUiManagerException : Exception
   {
      #region Constants
      #region Private

      /// <summary>
      /// Format for the class name line that VerboseMessage appends below the default message.
      /// </summary>
      private const string ClassNameMessage = "Class Name: {0}";

      /// <summary>
      /// Default text, also used as the first part of the message built from a type.
      /// </summary>
      private const string ExceptionMessage = "The UiManager instance is not set. Set the " +
                                              "UIManager through the IWinFormsUiArea interface or " +
                                              "initialize a UIManager instance with the parent " +
                                              "control of this control.";

      #endregion Private
      #endregion Constants

      #region Constructors
      #region Public

      /// <summary>
      /// Initializes a new instance of the <see cref="MissingUiManagerException"/> class.
      /// </summary>
      public MissingUiManagerException() : base(ExceptionMessage)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="MissingUiManagerException"/> class.
      /// </summary>
      /// <param name="message">
      /// Message of the exception.
      /// </param>
      public MissingUiManagerException(string message)
         : base(message)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="MissingUiManagerException"/> class.
      /// </summary>
      /// <param name="message">
      /// Message of the exception.
      /// </param>
      /// <param name="inner">
      /// Inner exception.
      /// </param>
      public MissingUiManagerException(string message, Exception inner)
         : base(message, inner)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="MissingUiManagerException"/> class.
      /// </summary>
      /// <param name="type">The class type that has no UI manager.</param>
      public MissingUiManagerException(Type type) : this(VerboseMessage(type))
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="MissingUiManagerException"/> class.
      /// </summary>
      /// <param name="type">The class type that has no UI manager.</param>
      /// <param name="inner">Inner exception.</param>
      public MissingUiManagerException(Type type, Exception inner) : this(VerboseMessage(type), inner)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="MissingUiManagerException"/> class.
      /// </summary>
      /// <param name="info">The serialization info.</param>
      /// <param name="context">The streaming context.</param>
      protected MissingUiManagerException(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      #endregion Public
      #endregion Constructors

      #region Methods
      #region Private

      /// <summary>
      /// Builds the default message plus a class name line, for example "...this control.\nClass
      /// Name: My.Namespace.MyControl". A null type leaves only the default message followed by a
      /// newline.
      /// </summary>
      private static string VerboseMessage(Type type)
      {
         // The class name is formatted with the current culture, so this text can differ between
         // machines.
         return string.Concat(ExceptionMessage, "\n", type == null ? string.Empty : string.Format(CultureInfo.CurrentCulture, ClassNameMessage, type.FullName));
      }

      #endregion Private
      #endregion Methods
   }
}
