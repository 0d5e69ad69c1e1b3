using System.Text;

namespace SlothLib.Text
{
    /// <summary>
    /// The result of an encoding conversion: the decoded text and the encoding it was read as.
    /// </summary>
    public class EncodingConverterResult
    {
        private string text;
        private Encoding encoding;

        /// <summary>
        /// Initializes the result with the decoded text and the encoding it was read as.
        /// </summary>
        public EncodingConverterResult(string text, Encoding encoding)
        {
            this.text = text;
            this.encoding = encoding;
        }

        /// <summary>
        /// The decoded text.
        /// </summary>
        public string Text
        {
            get { return this.text; }
        }

        /// <summary>
        /// The encoding the text was read as.
        /// </summary>
        public Encoding Encoding
        {
            get { return this.encoding; }
        }
    }
}
