// Stand-in for SharpUnit: TestCase, [Test], Assert (failing with TestException) as the tests in src/ use them.
using System;

namespace SharpUnit
{
	public abstract class TestCase
	{
		public virtual void SetUp() {}
		public virtual void TearDown() {}
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class TestAttribute : Attribute {}

	public class TestException : Exception
	{
		public TestException(string message) : base(message) {}
	}

	public static class Assert
	{
		public static void True(bool condition, string message = "expected true, actual false") { if (!condition) throw new TestException(message); }

		public static void False(bool condition) { if (condition) throw new TestException("expected false, actual true"); }

		public static void Null(object actual) { if (actual != null) throw new TestException("expected null, actual " + Show(actual)); }

		// Numbers of different types compare by value, at float precision when one of them is a float.
		public static void AreEqual(object expected, object actual)
		{
			if (!Equals(expected, actual) && !(IsNumber(expected) && IsNumber(actual) && SameNumber(expected, actual)))
				throw new TestException("expected " + Show(expected) + ", actual " + Show(actual));
		}

		private static bool IsNumber(object o)
		{
			return o is IConvertible && !(o is string || o is bool || o is char || o is DateTime);
		}

		private static bool SameNumber(object a, object b)
		{
			double x = Convert.ToDouble(a), y = Convert.ToDouble(b);
			return a is float || b is float ? (float)x == (float)y : x == y;
		}

		private static string Show(object o)
		{
			return o == null ? "null" : o + " (" + o.GetType().Name + ")";
		}
	}
}

namespace SharpUnit.Decorators
{
	// The tests import this namespace; nothing in it is used.
	internal class Placeholder {}
}
