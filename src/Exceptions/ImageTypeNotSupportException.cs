namespace SydaRio.DtmManager.DtmUi.WinFormsControls.Exceptions
{
   using System;
   using System.Runtime.Serialization;

   /// <summary>
   /// Exception that is used when a embedded parameter control contain an image whose image type is not support.
   /// </summary>
   [Serializable]
   public class ImageTypeNotSupportException : OutOfMemoryException
   {
      #region Constructors
      #region Public

      /// <summary>
      /// Initializes a new instance of the <see cref="ImageTypeNotSupportException"/> class.
      /// </summary>
      public ImageTypeNotSupportException()
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ImageTypeNotSupportException"/> class.
      /// </summary>
      /// <param name="message">Message of the excpetion.</param>
      public ImageTypeNotSupportException(string message)
         : base(message)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ImageTypeNotSupportException"/> class.
      /// </summary>
      /// <param name="message">Message of the excpetion.</param>
      /// <param name="inner">Inner exception.</param>
      public ImageTypeNotSupportException(string message, Exception inner)
         : base(message, inner)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ImageTypeNotSupportException"/> class.
      /// </summary>
      /// <param name="ex">Out of memeory exception.</param>
      public ImageTypeNotSupportException(OutOfMemoryException ex) : base("Image type not support", ex)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ImageTypeNotSupportException"/> class.
      /// </summary>
      /// <param name="info">The serialization info.</param>
      /// <param name="context">The streaming context.</param>
      protected ImageTypeNotSupportException(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      #endregion Public
      #endregion Constructors
   }
}
