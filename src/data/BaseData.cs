// Base of the master-data classes: id, name, table reading and the per-class game state.
using System.Collections.Generic;
using java.io;
using kairo.unity.io;
using kairo.unity.util;

namespace data {
	public class BaseData {
		public int id_;
		public string name_;

		// Resets the changing state to a new game.
		public virtual void NewGame() {
		}

		public virtual void Save(ByteArrayOutputStream o) {
		}

		public virtual void Load(ByteArrayInputStream i) {
		}

		// Takes the master values of one table row: [0] id, [1] name, then per class.
		protected virtual void Read(string[] c) {
		}

		// Rows of a tab-separated table in the jar; lines starting with # are comments.
		public static string[][] ReadTable(JarInflater ji, string file) {
			List<string[]> rows = new List<string[]>();
			string[] lines = StringUtil.LoadStringArray(ji, file);
			if (lines != null) {
				foreach (string s in lines) {
					if (s.Trim().Length == 0 || s[0] == '#') {
						continue;
					}
					rows.Add(StringUtil.Split(StringUtil.Replace(s.TrimEnd('\r'), "\\n", "\n"), "\t", false, false, false));
				}
			}
			return rows.ToArray();
		}

		public static T[] LoadTable<T>(JarInflater ji, string file) where T : BaseData, new() {
			string[][] rows = ReadTable(ji, file);
			T[] ret = new T[rows.Length];
			for (int n = 0; n < rows.Length; n++) {
				ret[n] = new T();
				ret[n].id_ = Int(rows[n][0]);
				ret[n].name_ = rows[n][1];
				ret[n].Read(rows[n]);
				ret[n].NewGame();
			}
			return ret;
		}

		protected static int Int(string s) {
			return int.Parse(s.Trim());
		}

		// "1,2,3"; "-" = none.
		protected static int[] Ints(string s) {
			s = s.Trim();
			if (s == "-" || s.Length == 0) {
				return new int[0];
			}
			string[] a = s.Split(',');
			int[] ret = new int[a.Length];
			for (int n = 0; n < a.Length; n++) {
				ret[n] = Int(a[n]);
			}
			return ret;
		}

		// "1,2;3,4"; "-" = no rows.
		protected static int[][] Rows(string s) {
			s = s.Trim();
			if (s == "-" || s.Length == 0) {
				return new int[0][];
			}
			string[] a = s.Split(';');
			int[][] ret = new int[a.Length][];
			for (int n = 0; n < a.Length; n++) {
				ret[n] = Ints(a[n]);
			}
			return ret;
		}

		protected static void Put(ByteArrayOutputStream o, params int[] v) {
			foreach (int n in v) {
				StreamUtil.WriteInt(o, n);
			}
		}

		protected static int Get(ByteArrayInputStream i) {
			return StreamUtil.ReadInt(i);
		}
	}
}
