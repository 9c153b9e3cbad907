// Stand-in of Unity's Android bridge and of the game's Android activity. Ads and payment are not rebuilt:
// each call is recorded in Engine.AndroidCalls, getAdSwitch1 answers Engine.AdSwitch, and order_pay
// (billing) buys nothing.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal AndroidJavaObject() { }

		public void CallStatic(string methodName, params object[] args)
		{
			Engine.AndroidCalls.Add(methodName + "(" + string.Join(",", args) + ")");
			if (methodName == "order_pay") Debug.Log("order_pay: billing is a stand-in, nothing is bought");
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			CallStatic(methodName, args);
			return methodName == "getAdSwitch1" ? (T)(object)Engine.AdSwitch : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return fieldName == "currentActivity" ? (T)new AndroidJavaObject() : null;
		}
	}
}
