// Stand-in for the IGAWorks (Adbrix) analytics plugin: records the sessions and the events it is told
// of (Adbrix retention and buy), prints each as "[Analytics] ..." and keeps the events in a list.
using System;
using System.Collections.Generic;

namespace IgaworksUnityAOS
{
	public class IgaworksUnityPluginAOS
	{
		public static bool Initialized { get; private set; }

		/// <summary>Every event reported so far, as printed (without the "[Analytics] " prefix).</summary>
		public static List<string> Events { get; } = new List<string>();

		public static void InitPlugin()
		{
			Initialized = true;
			Console.WriteLine("[Analytics] plugin initialized");
		}

		static void Record(string strEvent)
		{
			Events.Add(strEvent);
			Console.WriteLine("[Analytics] " + strEvent);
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

		public static class Adbrix
		{
			// 한 번 이상 일어나는 행동 (activity, 그 세부)
			public static void retention(string activityName)
			{
				Record("retention " + activityName);
			}

			public static void retention(string activityName, string subActivityName)
			{
				Record("retention " + activityName + " " + subActivityName);
			}

			// 구매
			public static void buy(string activityName)
			{
				Record("buy " + activityName);
			}
		}
	}
}
