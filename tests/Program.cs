// Test runner: runs each [Test] of every SharpUnit TestCase in this assembly in a new scene, with the editor's part
// (Host.isEditor) and Random seeded. Arguments, if any, pick the tests whose "Class.Method" contains one of them.
using System;
using System.Linq;
using System.Reflection;
using SharpUnit;
using UnityEngine;

int passed = 0, failed = 0;
foreach (Type type in Assembly.GetExecutingAssembly().GetTypes().Where(t => t.IsSubclassOf(typeof(TestCase)) && !t.IsAbstract).OrderBy(t => t.Name))
{
	foreach (MethodInfo method in type.GetMethods().Where(m => m.IsDefined(typeof(TestAttribute))))
	{
		string name = type.Name + "." + method.Name;
		if (args.Length > 0 && !args.Any(a => name.Contains(a)))
			continue;
		Exception error = null;
		try
		{
			Host.NewScene();
			Host.isEditor = true;
			// The same draws every run, so a match plays out the same way each time.
			UnityEngine.Random.seed = 1;
			TestCase test = (TestCase)Activator.CreateInstance(type);
			test.SetUp();
			try { method.Invoke(test, null); }
			catch (Exception e) { error = e; }
			try { test.TearDown(); }
			catch (Exception e) { error = error ?? e; }
		}
		catch (Exception e) { error = e; }
		if (error is TargetInvocationException && error.InnerException != null)
			error = error.InnerException;
		if (error == null)
		{
			passed++;
			continue;
		}
		failed++;
		string where = error is TestException ? "" : error.GetType().Name + ": ";
		Console.WriteLine("FAIL " + name + ": " + where + error.Message);
		if (!(error is TestException))
			Console.Error.WriteLine(error.StackTrace);
	}
}
Console.WriteLine(passed + " passed, " + failed + " failed");
return failed > 0 ? 1 : 0;
