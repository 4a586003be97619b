// Stand-in for UnityEngine.AndroidJavaObject and AndroidJavaClass: the device says on standard output what it was asked.
using System;
using System.Linq;

namespace UnityEngine {
	public class AndroidJavaObject {
		readonly string className;
		readonly object[] args;

		public AndroidJavaObject(string className, params object[] args) : this(className, args, true) { }

		protected AndroidJavaObject(string className, object[] args, bool announce) {
			this.className = className;
			this.args = args;
			if (announce) Console.WriteLine("[Android] new " + className + (args.Length > 0 ? "(" + Describe(args) + ")" : ""));
		}

		static string Describe(object[] args) => string.Join(", ", args.Select(a => a?.ToString() ?? "null"));

		public override string ToString() => className;

		public void Call(string methodName, params object[] args) {
			Console.WriteLine("[Android] Call " + methodName + "(" + Describe(args) + ")");
		}

		// Calls that give an object give the object called (Intent's setters return it);
		// a java.io.File answers "exists" from the disk
		public T Call<T>(string methodName, params object[] args) {
			Console.WriteLine("[Android] Call " + methodName + "(" + Describe(args) + ")");
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)this;
			if (methodName == "exists") return (T)(object)System.IO.File.Exists((string)this.args[0]);
			return default(T);
		}

		public T CallStatic<T>(string methodName, params object[] args) {
			Console.WriteLine("[Android] CallStatic " + className + "." + methodName + "(" + Describe(args) + ")");
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className, args, false) : default(T);
		}

		// String statics read as their own name; object statics as a new object
		public T GetStatic<T>(string fieldName) {
			if (typeof(T) == typeof(string)) return (T)(object)fieldName;
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName, new object[0], false) : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className, new object[0], false) { }
	}
}
