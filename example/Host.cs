/*
 * Turns text commands into input for the running scene. Start registers the scenes and loads one.
 * Do splits each line, finds the named object, refuses missing or hidden targets and hands the
 * words to Deliver. Deliver sets Input state or sends the matching message, then most commands
 * advance the engine a frame so their effects land before the next line. lastPointer is shared by
 * Press and drag, so a drag reports movement since the previous pointer event; turnBase keeps each
 * object's first rotation for turn.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pointer handlers that a scene's event trigger calls on an object; Drag gets the pointer's move
/// along x since the last event.
/// </summary>
public class Pointer : MonoBehaviour
{
	public Action Down = delegate { };
	public Action<float> Drag = delegate { };
	public Action Up = delegate { };
}

/// <summary>
/// Delivers host events (taps, keys, triggers, contacts, moves) and runs a frame after each; show
/// prints the screen.
/// </summary>
public static class Host
{
	/// <summary>
	/// Last pointer position set by a press or drag; e.g. down at x 100 then drag to 130 passes 30
	/// to Drag.
	/// </summary>
	private static Vector3 lastPointer;
	/// <summary>
	/// Rotation each object had the first time it was turned, so turn angles are absolute against
	/// it rather than added up.
	/// </summary>
	private static readonly Dictionary<Transform, Quaternion> turnBase = new Dictionary<Transform, Quaternion>();

	public static void Start(string scene)
	{
		// Scenes have to be registered before one can be loaded by name.
		Scenes.Register();
		EngineHost.LoadScene(scene);
		EngineHost.Frame();
	}

	public static void Do(string line)
	{
		// Runs of spaces count as one separator; a blank line does nothing.
		string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0)
			return;
		GameObject go = a.Length > 1 ? GameObject.Find(a[1]) : null;
		// For frames and key the second word is a count or key name, not an object, so a failed
		// lookup is expected there.
		if (go == null && a.Length > 1 && a[0] != "frames" && a[0] != "key")
		{
			Console.WriteLine("host: no object " + a[1] + " on screen");
			return;
		}
		if ((a[0] == "click" || a[0] == "down" || a[0] == "drag" || a[0] == "up") && !Visible(go))
		{
			Console.WriteLine("host: " + a[1] + " is not on screen");
			return;
		}
		// A failing command, such as a bad number or a missing word, is logged and reading goes on
		// with the next line.
		try
		{
			Deliver(a, go);
		}
		catch (Exception e)
		{
			Debug.LogError(e);
		}
	}

	private static void Deliver(string[] a, GameObject go)
	{
		// Invariant culture makes '.' the decimal point whatever the machine's locale.
		Func<int, float> num = i => float.Parse(a[i], CultureInfo.InvariantCulture);
		Pointer pointer = go == null ? null : go.GetComponentInParent<Pointer>();
		switch (a[0])
		{
		case "click":
			// A click is a press and then a release at the object's position, each with its own
			// frame; on release the Pointer's Up runs before the Button's submit.
			Press(go.transform.position, true, pointer == null ? null : pointer.Down);
			Button button = go.GetComponent<Button>();
			Press(go.transform.position, false, () => { if (pointer != null) pointer.Up(); if (button != null) button.OnSubmit(null); });
			break;
		case "down":
		case "up":
			// Unlike click, these press at screen coordinates from the command and call only the
			// object's Pointer handler.
			Press(new Vector3(num(2), num(3), 0f), a[0] == "down", pointer == null ? null : a[0] == "down" ? pointer.Down : pointer.Up);
			break;
		case "drag":
			Input.mousePosition = new Vector3(num(2), num(3), 0f);
			// Only the x move is reported; with no Pointer on the object or its parents the
			// position still updates.
			if (pointer != null)
				pointer.Drag(Input.mousePosition.x - lastPointer.x);
			lastPointer = Input.mousePosition;
			EngineHost.Frame();
			break;
		case "key":
			// The key is down for one frame and up for the next, so code reading it sees a full
			// press and release.
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), a[1]);
			Input.SetKey(key, true);
			EngineHost.Frame();
			Input.SetKey(key, false);
			EngineHost.Frame();
			break;
		case "frames":
			EngineHost.Frames(int.Parse(a[1]));
			break;
		case "enter":
			go.SendMessage("OnTriggerEnter");
			EngineHost.Frame();
			break;
		case "touch":
		case "leave":
			// The third word names the other object; its first Collider, on itself or a child,
			// becomes the collision.
			go.SendMessage(a[0] == "touch" ? "OnCollisionEnter" : "OnCollisionExit", new Collision(GameObject.Find(a[2]).GetComponentInChildren<Collider>()));
			EngineHost.Frame();
			break;
		case "move":
			go.transform.position = new Vector3(num(2), num(3), num(4));
			EngineHost.Frame();
			break;
		case "turn":
			// Stored once: turn 30 then turn 45 leaves the object 45 degrees around z from its
			// start, not 75.
			if (!turnBase.ContainsKey(go.transform))
				turnBase[go.transform] = go.transform.rotation;
			go.transform.rotation = Quaternion.AngleAxis(num(2), Vector3.forward) * turnBase[go.transform];
			EngineHost.Frame();
			break;
		case "show":
			if (go == null)
				ShowScreen();
			else
				ShowObject(go);
			break;
		default:
			Console.WriteLine("host: unknown event " + a[0]);
			break;
		}
	}

	private static void Press(Vector3 position, bool down, Action handler)
	{
		// The position is set before the button state and handler, so handlers read the new
		// position.
		Input.mousePosition = lastPointer = position;
		Input.SetMouseButton(down);
		if (handler != null)
			handler();
		EngineHost.Frame();
	}

	/// <summary>
	/// Active, and not put off screen by an animation that has not played in or played out; a UI part
	/// is on screen within half the screen's width of the centre.
	/// </summary>
	public static bool Visible(GameObject go)
	{
		// Walks up to the root; an inactive ancestor, or one whose animation is idle, hiding or
		// playing backwards, hides everything below it.
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			Animation anim = t.GetComponent<Animation>();
			if (!t.gameObject.activeSelf || anim != null && (anim.playingClip == null || anim.playingClip.EndsWith("_hide") || anim.playingSpeed < 0f))
				return false;
		}
		// Integer half width: on an 800-wide screen a UI part at x 400 is on screen and one at 401
		// is not; objects without a RectTransform skip this check.
		return !(go.transform is RectTransform) || Math.Abs(go.transform.position.x) <= Screen.width / 2;
	}

	private static string Describe(GameObject go)
	{
		Text text = go.GetComponent<Text>();
		Image image = go.GetComponent<Image>();
		Animation anim = go.GetComponent<Animation>();
		AudioSource audio = go.GetComponent<AudioSource>();
		return go.name + (text != null ? " \"" + text.text + "\"" : "") + (image != null && image.enabled ? " [" + (image.sprite == null ? "no sprite" : image.sprite.name) + "]" : "")
			+ (anim != null && anim.playingClip != null ? " (" + anim.playingClip + ")" : "") + (audio != null && audio.isPlaying ? " playing " + audio.clip.name : "");
	}

	private static void ShowScreen()
	{
		Console.WriteLine("== " + Application.loadedLevelName + (Time.timeScale == 0f ? " (frozen)" : ""));
		foreach (GameObject root in EngineHost.Objects.Where(go => go.transform.parent == null).ToList())
			ShowTree(root, "");
	}

	private static void ShowTree(GameObject go, string indent)
	{
		if (!Visible(go))
			return;
		Console.WriteLine(indent + Describe(go));
		// Keeps only direct children, so each object prints once at its own depth, and a hidden
		// one hides its subtree.
		foreach (Transform child in go.GetComponentsInChildren<Transform>().Where(t => t.parent == go.transform))
			ShowTree(child.gameObject, indent + "  ");
	}

	private static void ShowObject(GameObject go)
	{
		Rigidbody body = go.GetComponent<Rigidbody>();
		Console.WriteLine(Describe(go) + (go.activeInHierarchy ? " active" : " inactive") + (Visible(go) ? " on screen" : " off screen"));
		Console.WriteLine("  position " + go.transform.position + " rotation " + go.transform.rotation + " layer " + go.layer);
		if (body != null)
			Console.WriteLine("  mass " + body.mass + " velocity " + body.velocity + " angular velocity " + body.angularVelocity + " constraints " + body.constraints);
	}
}
