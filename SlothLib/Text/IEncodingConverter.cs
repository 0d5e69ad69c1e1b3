/*
 * Declares two conversions, one from a file path and one from a byte sequence, each returning an
 * EncodingConverterResult.
 */
using System.Collections.Generic;

namespace SlothLib.Text
{
    public interface IEncodingConverter
    {
        EncodingConverterResult ConvertTextFile(string textFilePath);
        EncodingConverterResult ConvertByteArray(IEnumerable<byte> byteArray);
    }
}
