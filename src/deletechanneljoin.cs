/*
 * Removes a join between two channels on a realm, driven from the command line. Main reads the
 * realm name and two channel names into fields and turns the realm name into connection details.
 * doit then connects, looks up both channels and has the first delete its join to the second. Each
 * caught client error prints a hint and stack trace, then ends the process with exit code 1;
 * otherwise the session is closed and the factory shut down.
 */
using System;
using com.lanritro.nirvana.client;


namespace com.lanritro.nirvana.apps {



	public class deletechanneljoin : nSampleApp {


		private static String RNAME;
		private String chanName;
		private String rchanName;
		/// <summary>
		/// Holds the one instance Main creates; doit calls constructSession through it, which is
		/// the same object doit runs on.
		/// </summary>
		private static deletechanneljoin mySelf;

		private void doit(String[] realmDetails) {
			mySelf.constructSession( realmDetails );
			try {
				nChannelAttributes cattr  = new nChannelAttributes();
				cattr.setName(chanName);
				nChannelAttributes cattr2  = new nChannelAttributes();
				cattr2.setName(rchanName);
				// If either lookup throws, deleteJoin is never reached and nothing is changed.
				nChannel c = mySession.findChannel(cattr);
				nChannel c2 = mySession.findChannel(cattr2);
				// Argument order matters: the source channel from args[1] deletes its join to the
				// destination from args[2].
				c.deleteJoin(c2);
			}catch(nChannelNotFoundException e) {
				Console.WriteLine("The channel specified could not be found.");
				Console.WriteLine("Please ensure that the channel exists in the REALM you connect to.");
				Console.WriteLine(e.StackTrace);
				System.Environment.Exit(1);
			}catch(nSecurityException e) {
				Console.WriteLine("Unsufficient permissions for the requested operation.");
				Console.WriteLine("Please check the ACL settings on the server.");
				Console.WriteLine(e.StackTrace);
				System.Environment.Exit(1);
			}catch(nSessionNotConnectedException e) {
				Console.WriteLine("The session object used is not physically connected to the Nirvana realm.");
				Console.WriteLine("Please ensure the realm is up and check your RNAME value.");
				Console.WriteLine(e.StackTrace);
				System.Environment.Exit(1);
			}catch(nUnexpectedResponseException e) {
				Console.WriteLine("The Nirvana REALM has returned an unexpected response.");
				Console.WriteLine("Please ensure the Nirvana REALM and client API used are compatible.");
				Console.WriteLine(e.StackTrace);
				System.Environment.Exit(1);
			}catch(nUnknownRemoteRealmException e) {
				Console.WriteLine("The channel specified resided in a remote realm which could not be found.");
				Console.WriteLine("Please ensure the channel name specified is correct.");
				Console.WriteLine(e.StackTrace);
				System.Environment.Exit(1);
			}catch(nRequestTimedOutException e) {
				Console.WriteLine("The requested operation has timed out waiting for a response from the REALM.");
				Console.WriteLine("If this is a very busy REALM ask your administrator to increase the client timeout values.");
				Console.WriteLine(e.StackTrace);
				System.Environment.Exit(1);
			}catch(nBaseClientException e) {
				Console.WriteLine("An error occured while creating the Channel Attributes object.");
				Console.WriteLine(e.StackTrace);
				System.Environment.Exit(1);
			}

			// Errors while closing are swallowed so the shutdown after this block still runs.
			try {
				nSessionFactory.close(mySession);
			}catch(Exception){
			}
			nSessionFactory.shutdown();
		}



		protected override void processArgs(String[] args){
			// With fewer than three arguments, usage is printed and the process exits with code 1;
			// arguments past the third are ignored.
			if (args.Length < 3){
				deletechanneljoin.Usage();
				System.Environment.Exit(1);
			}
			RNAME = args[0];
			chanName = args[1];
			rchanName = args[2];
		}

		public static void Main(String[] args) {
			mySelf = new deletechanneljoin();
			mySelf.processArgs(args);
			// RNAME is static and set by processArgs, so that call must come first; doit passes
			// these details to constructSession.
			String []realmDetails = parseRealmProperties( RNAME );

			mySelf.doit( realmDetails );
		}


		private static void Usage() {
			Console.WriteLine("Usage ...\n");
			Console.WriteLine("deletechanneljoin <rname> <source channel name> <destination channel name>\n");
			Console.WriteLine("<Required Arguments> \n");
			Console.WriteLine("<rname> - the rname of the server to connect to");
			Console.WriteLine("<source channel name> - Channel name parameter of the local channel name to join");
			Console.WriteLine("<destination channel name> - Channel name parameter of the remote channel name to join");
		}
	}
}
