using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The engine stand-in and the save are shared by all tests, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

internal static class Setup
{
	[ModuleInitializer]
	internal static void init()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
	}
}
