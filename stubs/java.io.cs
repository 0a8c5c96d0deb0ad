// Stand-in for the Java runtime's java.io byte streams (over System.IO.MemoryStream).
using System.IO;

namespace java.io {
	public class ByteArrayInputStream : MemoryStream {
		public ByteArrayInputStream(byte[] b) : base(b, false) { }
	}

	public class ByteArrayOutputStream : MemoryStream {
		public byte[] ToByteArray() { return ToArray(); }
	}

	public class DataOutputStream {
		private readonly Stream out_;
		public DataOutputStream(Stream s) { out_ = s; }
		public void Flush() { out_.Flush(); }
	}
}
