// Stand-in for the framework's I/O: record stores as files, jars over System.IO.Compression, stream helpers, and an HTTP bridge that sends nothing.
using System;
using System.IO;
using System.IO.Compression;
using java.io;

namespace kairo.unity.io {
	// Stand-in for the support server connection: nothing is sent; the last request is kept for a reader.
	public static class Http {
		public static string lastUrl_;
		public static byte[] lastData_;
		// Nothing can fail here, so there is never an error text.
		public static string GetErrorText() { return null; }
		public static void Connect(string url, byte[] data, bool post) {
			lastUrl_ = url;
			lastData_ = data;
		}
	}

	public class JarInflater {
		private ZipArchive zip_;
		public JarInflater(byte[] data) { zip_ = new ZipArchive(new MemoryStream(data, false), ZipArchiveMode.Read); }
		// The bytes of entry `name`, or null when the jar has no such entry.
		public ByteArrayInputStream GetInputStream(string name) {
			ZipArchiveEntry e = zip_.GetEntry(name);
			if (e == null) {
				return null;
			}
			using (Stream s = e.Open()) {
				MemoryStream m = new MemoryStream();
				s.CopyTo(m);
				return new ByteArrayInputStream(m.ToArray());
			}
		}
		public void Close() { zip_.Dispose(); }
	}

	// Store 0 (saves) and 2 (market) are files in GAME_DATA_DIR (default savedata/); store 1 (resources)
	// is read-only: record n is a zip made in memory from the files of res/<n>/ beside the program.
	public class RecordStore {
		private static RecordStoreListener listener_;
		private readonly int id_;
		private RecordStore(int id) { id_ = id; }
		public static RecordStore OpenRecordStore(int id) { return new RecordStore(id); }

		private static string DataPath(int store, int rec) {
			string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
			if (string.IsNullOrEmpty(dir)) {
				dir = Path.Combine(Directory.GetCurrentDirectory(), "savedata");
			}
			return Path.Combine(dir, store + "_" + rec + ".rec");
		}

		public static byte[] ReadRecord(int store, int rec) {
			if (store == 1) {
				return ResourceJar(Path.Combine(AppContext.BaseDirectory, "res", rec.ToString()));
			}
			string path = DataPath(store, rec);
			return File.Exists(path) ? File.ReadAllBytes(path) : null;
		}

		private static byte[] ResourceJar(string dir) {
			MemoryStream m = new MemoryStream();
			using (ZipArchive zip = new ZipArchive(m, ZipArchiveMode.Create, true)) {
				if (Directory.Exists(dir)) {
					foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories)) {
						zip.CreateEntryFromFile(f, Path.GetRelativePath(dir, f).Replace('\\', '/'));
					}
				}
			}
			return m.ToArray();
		}

		public byte[] ReadRecord(int rec) { return ReadRecord(id_, rec); }

		public static void SetListener(RecordStoreListener l) { listener_ = l; }

		// Writes the blocks one after another as the record's content. A failed write goes to the listener with a
		// stream whose Flush writes the record again; the error stands when there is none or it answers false.
		public void WriteRecord(int rec, byte[][] data) {
			if (id_ == 1) {
				throw new IOException("record store 1 is read-only");
			}
			RecordOutput o = new RecordOutput(DataPath(id_, rec));
			foreach (byte[] b in data) {
				o.Write(b, 0, b.Length);
			}
			try {
				o.Flush();
			} catch (Exception e) {
				if (listener_ == null || !listener_.OnWriteRecordError(new DataOutputStream(o), e)) {
					throw;
				}
			}
		}

		// A record's bytes, written to its file on each Flush.
		private class RecordOutput : MemoryStream {
			private readonly string path_;
			public RecordOutput(string path) { path_ = path; }
			public override void Flush() {
				Directory.CreateDirectory(Path.GetDirectoryName(path_));
				File.WriteAllBytes(path_, ToArray());
			}
		}

		// Every read and write is complete when it returns; there is nothing left to close.
		public void CloseRecordStore() { }
	}

	public interface RecordStoreListener {
		bool OnWriteRecordError(DataOutputStream dos, Exception err);
	}

	public static class StreamUtil {
		// The rest of the stream.
		public static byte[] Read(ByteArrayInputStream s) {
			MemoryStream m = new MemoryStream();
			s.CopyTo(m);
			return m.ToArray();
		}

		// Big-endian, as Java's DataInputStream.readInt.
		public static int ReadInt(ByteArrayInputStream s) {
			int v = 0;
			for (int i = 0; i < 4; i++) {
				int b = s.ReadByte();
				if (b < 0) {
					throw new EndOfStreamException();
				}
				v = (v << 8) | b;
			}
			return v;
		}

		public static void WriteInt(ByteArrayOutputStream s, int v) {
			s.WriteByte((byte) (v >> 24));
			s.WriteByte((byte) (v >> 16));
			s.WriteByte((byte) (v >> 8));
			s.WriteByte((byte) v);
		}

		public static void WriteByte(ByteArrayOutputStream s, sbyte v) { s.WriteByte((byte) v); }
	}
}
