// Stand-in for the realm client library and the realm server behind it, which can't be had here.
// A realm is a local file, named and laid out as README.md says; only the members that the
// program calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;


namespace com.lanritro.nirvana.client {

	public class nBaseClientException : Exception {}
	public class nChannelNotFoundException : nBaseClientException {}
	public class nSecurityException : nBaseClientException {}
	public class nSessionNotConnectedException : nBaseClientException {}
	public class nUnexpectedResponseException : nBaseClientException {}
	public class nUnknownRemoteRealmException : nBaseClientException {}
	public class nRequestTimedOutException : nBaseClientException {}

	public class nChannelAttributes {
		internal String name;

		public void setName(String name) {
			this.name = name;
		}
	}

	public class nSessionFactory {
		/// <summary>
		/// Binds a session to the realm file of the first RNAME.
		/// </summary>
		public static nSession create(String[] rnames) {
			return new nSession(Regex.Replace(rnames[0], @"[^\p{L}\p{Nd}_]", "_") + ".realm");
		}

		public static void close(nSession session) {
		}

		public static void shutdown() {
		}
	}

	public class nSession {
		private readonly String file;

		internal nSession(String file) {
			this.file = file;
		}

		public nChannel findChannel(nChannelAttributes attributes) {
			if (!File.Exists(file)) {
				throw new nSessionNotConnectedException();
			}
			if (nChannel.lineOf(File.ReadAllLines(file), attributes.name) < 0) {
				throw new nChannelNotFoundException();
			}
			return new nChannel(file, attributes.name);
		}
	}

	public class nChannel {
		private readonly String file;
		private readonly String name;

		internal nChannel(String file, String name) {
			this.file = file;
			this.name = name;
		}

		/// <summary>
		/// Removes the destination from this channel's line and writes the realm file back;
		/// where there is no such join, the file is left as it was.
		/// </summary>
		public void deleteJoin(nChannel destination) {
			String[] lines = File.ReadAllLines(file);
			int i = lineOf(lines, name);
			List<String> names = new List<String>(lines[i].Split(' '));
			int j = names.IndexOf(destination.name, 1);
			if (j > 0) {
				names.RemoveAt(j);
				lines[i] = String.Join(" ", names);
				File.WriteAllLines(file, lines);
			}
		}

		/// <summary>
		/// The index of the line that names the channel first, or -1.
		/// </summary>
		internal static int lineOf(String[] lines, String name) {
			return Array.FindIndex(lines, line => line.Split(' ')[0] == name);
		}
	}
}
