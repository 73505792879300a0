// Replacement of the iTween asset (not its code): tweens written from the game's calls.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutQuad,
		easeInSine,
		easeInBack,
		easeOutBack,
		easeInElastic,
		easeOutElastic,
		easeOutExpo
	}

	public enum LoopType
	{
		none,
		loop
	}

	enum Kind
	{
		Move,
		Scale,
		Value,
		Fade,
		Punch,
		Shake
	}

	/// <summary>
	/// A fixed seed makes every run produce the same shake offsets. iTween draws them from Unity's
	/// random generator.
	/// </summary>
	static readonly System.Random random = new System.Random(1);

	Kind kind;
	Hashtable args;
	float time;
	float delay;
	float elapsed;
	EaseType easeType;
	LoopType loopType;
	bool isLocal;
	bool started;
	bool stopped;
	Vector3 from;
	Vector3 to;
	float fromValue;
	float toValue;
	Material material;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }

	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }

	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade); }

	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Punch); }

	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake); }

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		if (!target)
		{
			return;
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = new Hashtable(args, System.StringComparer.OrdinalIgnoreCase);
		tween.time = tween.Number("time", 1f);
		tween.delay = tween.Number("delay", 0f);
		tween.easeType = tween.Option("easetype", EaseType.easeOutExpo);
		tween.loopType = tween.Option("looptype", LoopType.none);
		tween.isLocal = tween.args["islocal"] is bool && (bool)tween.args["islocal"];
	}

	float Number(string key, float fallback)
	{
		object value = args[key];
		return value == null ? fallback : System.Convert.ToSingle(value);
	}

	T Option<T>(string key, T fallback) where T : struct
	{
		object value = args[key];
		if (value is T)
		{
			return (T)value;
		}
		if (value is string)
		{
			return (T)System.Enum.Parse(typeof(T), (string)value, true);
		}
		return fallback;
	}

	void Update()
	{
		if (stopped)
		{
			return;
		}
		elapsed += Time.deltaTime;
		if (elapsed < delay)
		{
			return;
		}
		if (!started)
		{
			Begin();
		}
		float t = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
		Apply(t);
		if (t < 1f)
		{
			return;
		}
		if (loopType != LoopType.none)
		{
			elapsed = delay;
			return;
		}
		stopped = true;
		GameObject completeTarget = args["oncompletetarget"] as GameObject;
		// The completion message always carries null, because oncompleteparams is never read.
		// iTween passes that value along with the message.
		Send(completeTarget ? completeTarget : gameObject, args["oncomplete"] as string, null);
		Destroy(this);
	}

	// A tween of the same kind already running on the object gives way to the one starting.
	void Begin()
	{
		started = true;
		foreach (iTween other in GetComponents<iTween>())
		{
			if (other != this && other.started && !other.stopped && other.kind == kind)
			{
				other.Stop();
			}
		}
		switch (kind)
		{
			case Kind.Move:
				from = GetPosition();
				to = Target(from, "position");
				break;
			case Kind.Scale:
				from = transform.localScale;
				to = Target(from, "scale");
				break;
			case Kind.Punch:
			case Kind.Shake:
				from = GetPosition();
				to = Target(Vector3.zero, "amount");
				break;
			case Kind.Value:
				fromValue = Number("from", 0f);
				toValue = Number("to", 0f);
				break;
			case Kind.Fade:
				// Only this object's own renderer is faded, and its children are left unchanged.
				// iTween's FadeTo includes children by default.
				material = renderer ? renderer.material : null;
				fromValue = material != null ? material.color.a : 1f;
				toValue = Number("alpha", 0f);
				break;
		}
	}

	void Stop()
	{
		stopped = true;
		if (kind == Kind.Punch || kind == Kind.Shake)
		{
			SetPosition(from);
		}
		Destroy(this);
	}

	Vector3 Target(Vector3 start, string vectorKey)
	{
		Vector3 v = args[vectorKey] is Vector3 ? (Vector3)args[vectorKey] : start;
		return new Vector3(Number("x", v.x), Number("y", v.y), Number("z", v.z));
	}

	void Apply(float t)
	{
		float p = Ease(easeType, t);
		switch (kind)
		{
			case Kind.Move:
				SetPosition(from + (to - from) * p);
				break;
			case Kind.Scale:
				transform.localScale = from + (to - from) * p;
				break;
			case Kind.Value:
				GameObject updateTarget = args["onupdatetarget"] as GameObject;
				Send(updateTarget ? updateTarget : gameObject, args["onupdate"] as string, fromValue + (toValue - fromValue) * p);
				break;
			case Kind.Fade:
				if (material != null)
				{
					Color color = material.color;
					color.a = fromValue + (toValue - fromValue) * p;
					material.color = color;
				}
				break;
			case Kind.Punch:
				// A damped swing out along the amount and back: 0 at both ends; the ease is not used.
				SetPosition(from + to * (float)(System.Math.Sin(t * System.Math.PI * 6) * (1 - t)));
				break;
			case Kind.Shake:
				// A random offset within the amount, shrinking to 0 at the end; the ease is not used.
				Vector3 offset = new Vector3(to.x * Spread(), to.y * Spread(), to.z * Spread());
				SetPosition(from + offset * (1f - t));
				break;
		}
	}

	static float Spread()
	{
		return (float)(random.NextDouble() * 2 - 1);
	}

	static void Send(GameObject receiver, string method, object value)
	{
		if (!string.IsNullOrEmpty(method) && receiver)
		{
			receiver.SendMessage(method, value);
		}
	}

	Vector3 GetPosition()
	{
		return isLocal ? transform.localPosition : transform.position;
	}

	void SetPosition(Vector3 position)
	{
		if (isLocal)
		{
			transform.localPosition = position;
		}
		else
		{
			transform.position = position;
		}
	}

	// Progress along the curve for t in [0, 1]; 0 at 0 and 1 at 1, overshooting between for back and elastic.
	static float Ease(EaseType type, float t)
	{
		const double s = 1.70158;
		double u = t - 1.0;
		switch (type)
		{
			case EaseType.linear:
				return t;
			case EaseType.easeOutQuad:
				return t * (2f - t);
			case EaseType.easeInSine:
				return 1f - (float)System.Math.Cos(t * System.Math.PI / 2);
			case EaseType.easeInBack:
				return (float)(t * t * ((s + 1) * t - s));
			case EaseType.easeOutBack:
				return (float)(u * u * ((s + 1) * u + s) + 1);
			case EaseType.easeInElastic:
				if (t <= 0f || t >= 1f)
				{
					return t;
				}
				return (float)(-System.Math.Pow(2, 10 * u) * System.Math.Sin((u - 0.075) * 2 * System.Math.PI / 0.3));
			case EaseType.easeOutElastic:
				if (t <= 0f || t >= 1f)
				{
					return t;
				}
				return (float)(System.Math.Pow(2, -10 * t) * System.Math.Sin((t - 0.075) * 2 * System.Math.PI / 0.3) + 1);
			default:
				return t >= 1f ? 1f : (float)(1 - System.Math.Pow(2, -10 * t));
		}
	}
}
