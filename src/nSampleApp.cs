using System;
using com.lanritro.nirvana.client;


namespace com.lanritro.nirvana.apps {

	/// <summary>
	/// Base of the sample programs: reads the RNAME argument and holds the session that they use.
	/// </summary>
	public abstract class nSampleApp {

		protected nSession mySession;

		protected abstract void processArgs(String[] args);

		/// <summary>
		/// Returns the RNAMEs that an RNAME argument lists, separated by commas.
		/// </summary>
		protected static String[] parseRealmProperties(String rname) {
			return rname.Split(',');
		}

		protected void constructSession(String[] realmDetails) {
			mySession = nSessionFactory.create(realmDetails);
		}
	}
}
