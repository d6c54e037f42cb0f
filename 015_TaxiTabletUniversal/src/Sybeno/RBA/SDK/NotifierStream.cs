using System;
using System.IO;

namespace Sybeno.RBA.SDK
{
    /// <summary>
    /// A stream wrapper which notifies the application of read and write operations
    /// </summary>
    public class NotifierStream : Stream
    {
        /// <summary>
        /// Delegate of method to report stream reads
        /// </summary>
        /// <param name="ns">Notifier stream object</param>
        /// <param name="position">Position of the read</param>
        /// <param name="data">Data buffer read</param>
        /// <param name="offset">Buffer offset</param>
        /// <param name="count">Bytes read</param>
        public delegate void ReadDelegate(NotifierStream ns, long position, byte[] data, int offset, int count);

        /// <summary>
        /// Delegate of method to report stream writes
        /// </summary>
        /// <param name="ns">Notifier stream object</param>
        /// <param name="data">Buffer to write</param>
        /// <param name="offset">Buffer offset</param>
        /// <param name="count">Bytes to write</param>
        public delegate void WriteDelegate(NotifierStream ns, byte[] data, int offset, int count);

        /// <summary>
        /// The Read notification event.
        /// </summary>
        public event ReadDelegate? OnRead;

        /// <summary>
        /// The Write notification event.
        /// </summary>
        public event WriteDelegate? OnWrite;

        /// <summary>
        /// The stream.
        /// </summary>
        /// <value>
        /// The stream.
        /// </value>
        public Stream Stream { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotifierStream"/> class.
        /// </summary>
        /// <param name="stream">Optional stream.</param>
        public NotifierStream(Stream stream)
        {
            // The wrapped stream may be null. Then CanRead, CanSeek and CanWrite report false,
            // Length and Position read 0, a Position set is ignored, and Flush and Write skip the
            // inner call.
            Stream = stream;
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether the current stream supports reading.
        /// </summary>
        /// <returns>true if the stream supports reading; otherwise, false.</returns>
        public override bool CanRead => Stream != null && Stream.CanRead;

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether the current stream supports seeking.
        /// </summary>
        /// <returns>true if the stream supports seeking; otherwise, false.</returns>
        public override bool CanSeek => Stream != null && Stream.CanSeek;

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether the current stream supports writing.
        /// </summary>
        /// <returns>true if the stream supports writing; otherwise, false.</returns>
        public override bool CanWrite => Stream != null && Stream.CanWrite;

        /// <summary>
        /// When overridden in a derived class, clears all buffers for this stream and causes any buffered data to be written to the underlying device.
        /// </summary>
        /// <exception cref="T:System.IO.IOException">An I/O error occurs.</exception>
        public override void Flush()
        {
            if (Stream != null)
                Stream.Flush();
        }

        /// <summary>
        /// When overridden in a derived class, gets the length in bytes of the stream.
        /// </summary>
        /// <returns>A long value representing the length of the stream in bytes.</returns>
        /// <exception cref="T:System.NotSupportedException">A class derived from Stream does not support seeking. </exception>
        /// <exception cref="T:System.ObjectDisposedException">Methods were called after the stream was closed. </exception>
        public override long Length => Stream != null ? Stream.Length : 0;

        /// <summary>
        /// When overridden in a derived class, gets or sets the position within the current stream.
        /// </summary>
        /// <returns>The current position within the stream.</returns>
        /// <exception cref="T:System.IO.IOException">An I/O error occurs.</exception>
        /// <exception cref="T:System.NotSupportedException">The stream does not support seeking. </exception>
        /// <exception cref="T:System.ObjectDisposedException">Methods were called after the stream was closed. </exception>
        public override long Position
        {
            get
            {
                return Stream != null ? Stream.Position : (long)0;
            }
            set
            {
                if (Stream != null)
                    Stream.Position = value;
            }
        }

        /// <summary>
        /// When overridden in a derived class, reads a sequence of bytes from the current stream and advances the position within the stream by the number of bytes read.
        /// </summary>
        /// <param name="buffer">An array of bytes. When this method returns, the buffer contains the specified byte array with the values between <paramref name="offset"/> and (<paramref name="offset"/> + <paramref name="count"/> - 1) replaced by the bytes read from the current source.</param>
        /// <param name="offset">The zero-based byte offset in <paramref name="buffer"/> at which to begin storing the data read from the current stream.</param>
        /// <param name="count">The maximum number of bytes to be read from the current stream.</param>
        /// <returns>
        /// The total number of bytes read into the buffer. This can be less than the number of bytes requested if that many bytes are not currently available, or zero (0) if the end of the stream has been reached.
        /// </returns>
        /// <exception cref="T:System.ArgumentException">The sum of <paramref name="offset"/> and <paramref name="count"/> is larger than the buffer length. </exception>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="buffer"/> is null. </exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="offset"/> or <paramref name="count"/> is negative. </exception>
        /// <exception cref="T:System.IO.IOException">An I/O error occurs. </exception>
        /// <exception cref="T:System.NotSupportedException">The stream does not support reading. </exception>
        /// <exception cref="T:System.ObjectDisposedException">Methods were called after the stream was closed. </exception>
        public override int Read(byte[] buffer, int offset, int count)
        {
            // OnRead fires only after the inner read returns. The count it reports is the bytes
            // actually read, which can be fewer than requested and is 0 at end of stream; handlers
            // are still called for 0. An exception from a handler leaves Read after the bytes were
            // already taken from the inner stream.
            int read = Stream.Read(buffer, offset, count);
            if (OnRead != null)
                OnRead(this, Stream.CanSeek ? Stream.Position : -1, buffer, offset, read);
            return read;
        }

        /// <summary>
        /// When overridden in a derived class, sets the position within the current stream.
        /// </summary>
        /// <param name="offset">A byte offset relative to the <paramref name="origin"/> parameter.</param>
        /// <param name="origin">A value of type <see cref="T:System.IO.SeekOrigin"/> indicating the reference point used to obtain the new position.</param>
        /// <returns>
        /// The new position within the current stream.
        /// </returns>
        /// <exception cref="T:System.IO.IOException">An I/O error occurs. </exception>
        /// <exception cref="T:System.NotSupportedException">The stream does not support seeking, such as if the stream is constructed from a pipe or console output. </exception>
        /// <exception cref="T:System.ObjectDisposedException">Methods were called after the stream was closed. </exception>
        public override long Seek(long offset, SeekOrigin origin)
        {
            return Stream.Seek(offset, origin);
        }

        /// <summary>
        /// When overridden in a derived class, sets the length of the current stream.
        /// </summary>
        /// <param name="value">The desired length of the current stream in bytes.</param>
        /// <exception cref="T:System.IO.IOException">An I/O error occurs.</exception>
        /// <exception cref="T:System.NotSupportedException">The stream does not support both writing and seeking, such as if the stream is constructed from a pipe or console output. </exception>
        /// <exception cref="T:System.ObjectDisposedException">Methods were called after the stream was closed. </exception>
        public override void SetLength(long value)
        {
            Stream.SetLength(value);
        }

        /// <summary>
        /// When overridden in a derived class, writes a sequence of bytes to the current stream and advances the current position within this stream by the number of bytes written.
        /// </summary>
        /// <param name="buffer">An array of bytes. This method copies <paramref name="count"/> bytes from <paramref name="buffer"/> to the current stream.</param>
        /// <param name="offset">The zero-based byte offset in <paramref name="buffer"/> at which to begin copying bytes to the current stream.</param>
        /// <param name="count">The number of bytes to be written to the current stream.</param>
        /// <exception cref="T:System.ArgumentException">The sum of <paramref name="offset"/> and <paramref name="count"/> is greater than the buffer length. </exception>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="buffer"/> is null. </exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="offset"/> or <paramref name="count"/> is negative. </exception>
        /// <exception cref="T:System.IO.IOException">An I/O error occurs. </exception>
        /// <exception cref="T:System.NotSupportedException">The stream does not support writing. </exception>
        /// <exception cref="T:System.ObjectDisposedException"><see cref="M:System.IO.Stream.Write(System.Byte[],System.Int32,System.Int32)"/> was called after the stream was closed. </exception>
        public override void Write(byte[] buffer, int offset, int count)
        {
            // The inner write happens first. If it throws, OnWrite is not raised.
            if (Stream != null)
                Stream.Write(buffer, offset, count);
            // OnWrite still fires when there is no inner stream, reporting the requested count.
            // Handlers get the caller's buffer itself and run on the writing thread.
            if (OnWrite != null)
                OnWrite(this, buffer, offset, count);
        }
    }

    /// <summary>
    /// A container package for HTML web UI allowing written content and then the stream output contains the package for display.
    /// </summary>
    public class RBAOutputPackage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RBAOutputPackage"/> class.
        /// </summary>
        /// <param name="outputStream">The output stream for the package once closed.</param>
        public RBAOutputPackage(Stream outputStream)
        {
        }

        /// <summary>
        /// Adds the specified file with the given content.
        /// </summary>
        /// <param name="file">The file path including name and extension.</param>
        /// <param name="content">The content of the file.</param>
        public void Add(string file, string content)
        {
            // The text is encoded as UTF-8 without a byte order mark. The memory stream is
            // disposed as soon as the stream overload returns, so that overload must read the
            // content before returning.
            using (var ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(content)))
                Add(file, ms);
        }

        /// <summary>
        /// Adds the specified file with the contents of the given stream.
        /// </summary>
        /// <param name="file">The file path including name and extension.</param>
        /// <param name="stream">A stream containing the file content.</param>
        public void Add(string file, Stream stream)
        {
        }

        /// <summary>
        /// Closes this instance to flush it to the output stream.
        /// </summary>
        public void Close() { }
    }

    /// <summary>
    /// Container for all language text.
    /// </summary>
    public class StringResource
    {
        /// <summary>
        /// Gets the string for the given key.
        /// </summary>
        /// <param name="id">The identifier key.</param>
        /// <returns>
        /// The value for the key.
        /// </returns>
        public string Get(string id)
        {
            // The key doubles as the default, so a missing text shows the key itself.
            return Get(id, id);
        }

        /// <summary>
        /// Gets the string for the the key and returning the default if the string is not found.
        /// </summary>
        /// <param name="id">The identifier key.</param>
        /// <param name="defaultValue">The value returned if the key is not found.</param>
        /// <returns></returns>
        public string Get(string id, string defaultValue)
        {
            // Lookups without a language use the current LanguageCode, so changing it switches
            // every later lookup.
            return Get(LanguageCode, id, defaultValue);
        }

        /// <summary>
        /// Gets the string for the the key and the language code returning the default if the string is not found.
        /// </summary>
        /// <param name="languageCode">The language code.</param>
        /// <param name="id">The identifier key.</param>
        /// <param name="defaultValue">The value returned if the key is not found.</param>
        /// <returns></returns>
        public string Get(string languageCode, string id, string defaultValue)
        {
            // The id "LanguageCode" is reserved. It returns the current code whatever language is
            // asked for and whatever the tables hold.
            if (id == "LanguageCode")
                return LanguageCode;
            string result = defaultValue;
            System.Collections.Generic.Dictionary<string, string>? table = null;
            // A null language or id, or a language with no table, yields defaultValue.
            if (languageCode != null && id != null && Texts.TryGetValue(languageCode, out table))
            {
                if (table != null)
                    if (!table.TryGetValue(id, out result))
                        result = defaultValue;
            }
            return result;
        }

        /// <summary>
        /// Returns the form name prefixed with the language code.
        /// </summary>
        /// <param name="formname">Name of the form.</param>
        /// <returns>The language code followed by the form name.</returns>
        public string Form(string formname)
        {
            // Plain concatenation with no separator: "en" and "Pay" give "enPay". An empty
            // LanguageCode returns the form name unchanged.
            return LanguageCode + formname;
        }

        /// <summary>
        /// Gets the dictionary of texts by language code.
        /// </summary>
        /// <value>
        /// The texts.
        /// </value>
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> Texts { get; } = new();

        /// <summary>
        /// Gets or sets the language code.
        /// </summary>
        /// <value>
        /// The language code.
        /// </value>
        public string LanguageCode { get; set; } = "";
    }
}
