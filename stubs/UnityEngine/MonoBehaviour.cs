// Stands in for the Unity engine: scripts, with messages by name, repeating invokes and coroutines on scaled time.
using System.Collections;
using System.Reflection;

namespace UnityEngine {
	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds){ this.seconds = seconds; }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		internal void Call (string methodName, object value = null){
			var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[]{ value }, null);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate){
			Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		// Runs to the first yield now; WaitForSeconds resumes it that many scaled seconds on, anything else the next frame.
		public void StartCoroutine (IEnumerator routine){
			if (routine.MoveNext())
				Engine.timers.Add(new Engine.Timer { owner = this, routine = routine, due = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0) });
		}
	}
}
