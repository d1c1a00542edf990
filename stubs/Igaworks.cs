// Stand-in for the IGAWorks (Adbrix) analytics plugin: records the sessions it is told of and prints them.
using System;

namespace IgaworksUnityAOS
{
	public class IgaworksUnityPluginAOS
	{
		public static bool Initialized { get; private set; }

		public static void InitPlugin()
		{
			Initialized = true;
			Console.WriteLine("[Analytics] plugin initialized");
		}

		public static class Common
		{
			public static int Sessions { get; private set; }
			public static bool InSession { get; private set; }

			public static void startSession()
			{
				Sessions++;
				InSession = true;
				Console.WriteLine("[Analytics] session start");
			}

			public static void endSession()
			{
				InSession = false;
				Console.WriteLine("[Analytics] session end");
			}
		}
	}
}
