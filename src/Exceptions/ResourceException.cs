namespace SydaRio.DtmManager.DtmUi.WinFormsControls.Exceptions
{
   using System;
   using System.Runtime.Serialization;

   /// <summary>
   /// Exception that is used when a resource cannot be obtained.
   /// </summary>
   [Serializable]
   public class ResourceException : Exception
   {
      #region Constants
      #region Private

      /// <summary>
      /// Used by the parameterless and inner-only constructors, so every ResourceException carries
      /// a message even when the caller gives none.
      /// </summary>
      private const string DefaultMessage = "Error while loading a UI resource.";

      #endregion Private
      #endregion Constants

      #region Constructors
      #region Public

      /// <summary>
      /// Initializes a new instance of the <see cref="ResourceException"/> class.
      /// </summary>
      /// <param name="message">Message of the excpetion.</param>
      public ResourceException(string message)
         : base(message)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ResourceException"/> class.
      /// </summary>
      public ResourceException() : base(DefaultMessage)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ResourceException"/> class.
      /// </summary>
      /// <param name="inner">The inner exception.</param>
      public ResourceException(Exception inner) : base(DefaultMessage, inner)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ResourceException"/> class.
      /// </summary>
      /// <param name="message">Message of the excpetion.</param>
      /// <param name="inner">Inner exception.</param>
      public ResourceException(string message, Exception inner)
         : base(message, inner)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ResourceException"/> class.
      /// </summary>
      /// <param name="info">The serialization info.</param>
      /// <param name="context">The streaming context.</param>
      protected ResourceException(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      #endregion Public
      #endregion Constructors
   }
}
