// Stand-in for the game's native Android plugin, reached through AndroidJavaClass and
// AndroidJavaObject: the device and its ad, analytics and dialog services are not here. Every
// Call is recorded; three calls answer between frames, as UnitySendMessage does.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { }

		public void Call(string methodName, params object[] args)
		{
			Engine.Record("[native] " + methodName + "(" + string.Join(", ", args) + ")");
			if (methodName == "showAlert" && args.Length == 3)
				Engine.Later(() => Answer((string)args[1], (string)args[0], args[2])); // the user confirms
			else if (methodName == "isNetworkOnline" && args.Length == 1)
				Engine.Later(() => Answer((string)args[0], "CallFBInit", null)); // online
			else if (methodName == "showProgressDialog" && args.Length == 1)
				Engine.AfterScreenshot(() => Answer((string)args[0], "screenShotCapture", null));
		}

		static void Answer(string objectName, string methodName, object value)
		{
			GameObject target = Engine.objects.Find(o => o.name == objectName && o.activeInHierarchy);
			if (target) Engine.Send(target, methodName, value);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaClass(string className) : base(className) { this.className = className; }

		public T CallStatic<T>(string methodName, params object[] args) { return (T)(object)new AndroidJavaObject(className); }

		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(className); }
	}
}
