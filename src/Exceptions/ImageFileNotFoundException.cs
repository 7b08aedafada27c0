using System;
using System.IO;
using System.Runtime.Serialization;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls.Exceptions
{
    /// <summary>
    /// Serializable together with the protected serialization constructor, so the exception can be
    /// serialized.
    /// </summary>
    [Serializable]
    public class ImageFileNotFoundException : FileNotFoundException
    {
        public ImageFileNotFoundException()
        {
        }

        public ImageFileNotFoundException(string message) : base(message)
        {
        }

        public ImageFileNotFoundException (string message, Exception inner): base (message, inner)
        {
            
        }

        /// <summary>
        /// Wraps a FileNotFoundException with a fixed message, keeping the original as the inner
        /// exception.
        /// </summary>
        public ImageFileNotFoundException(FileNotFoundException ex)
            : base("Image file not found", ex)
        {
        }

        protected ImageFileNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
