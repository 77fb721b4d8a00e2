/*
 * Turns lines from standard input into engine calls and frames. Main registers the build list,
 * asks for Main Menu and steps once, since LoadScene only records the scene and Engine.Frame loads
 * it at the start of the next frame. Do splits each line into words and dispatches on the first.
 * Every command except touch, wait and show is followed by one shared frame step, so scripts see
 * its effect in their next Update. A failing line prints its error and reading goes on.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The engine's part: builds the scenes, steps frames at 1/60 s and turns typed lines into taps,
/// contacts, touches and joystick moves. Each line but wait and show steps one frame after it.
/// </summary>
public static class Host
{
	static void Main()
	{
		Scenes.Register();
		SceneManager.LoadScene("Main Menu");
		// Loads Main Menu and gives its scripts their first Start and Update.
		Step();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Do(line);
			}
			catch (Exception e)
			{
				// A tap calls through MethodInfo.Invoke, which wraps the called method's own
				// exception, so the inner message is printed when there is one.
				Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	public static void Step() => Engine.Frame(1 / 60f);

	static void Wait(float seconds)
	{
		// Counts whole frames while i is below seconds times 60: wait 2 runs 120 frames, and wait
		// 0.02 runs 2, since only i = 0 and i = 1 are below 1.2.
		for (int i = 0; i < seconds * 60; i++)
			Step();
	}

	/// <summary>
	/// Searches inactive objects too, unlike GameObject.Find, and throws when no object has the
	/// name.
	/// </summary>
	public static GameObject Named(string name) => Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("No object named " + name);

	/// <summary>
	/// Names with spaces are quoted: tap "Level Master" LevelHandler.objnextbtn
	/// </summary>
	public static void Do(string line)
	{
		// Each word is a quoted run or a run without spaces, with the quotes trimmed: tap "Level
		// Master" LevelHandler.objnextbtn gives tap, Level Master and LevelHandler.objnextbtn. A
		// blank line gives no words and returns without a step.
		var a = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
		// Invariant culture, so 0.5 parses the same in any locale.
		float F(int i) => float.Parse(a[i], System.Globalization.CultureInfo.InvariantCulture);
		switch (a.FirstOrDefault())
		{
			case null:
				return;
			case "tap":
				// The third word is Type.Method; the first component whose type name matches is
				// used, and First throws if none does.
				var script = Named(a[1]).components.First(c => c.GetType().Name == a[2].Split('.')[0]);
				script.GetType().GetMethod(a[2].Split('.')[1]).Invoke(script, a.Skip(3).ToArray());
				break;
			case "OnTriggerEnter":
			case "OnTriggerStay":
			case "OnTriggerExit":
				// The second object's Collider is delivered to every script on the first;
				// SendMessage does nothing on an inactive receiver.
				Named(a[1]).SendMessage(a[0], Named(a[2]).GetComponent<Collider>());
				break;
			case "OnCollisionExit":
				Named(a[1]).SendMessage(a[0], new Collision { collider = Named(a[2]).GetComponent<Collider>() });
				break;
			case "touch":
				// The touch lasts exactly one frame: it is set, stepped and cleared, and the
				// return skips the shared step.
				Input.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase>(a[1]), position = new Vector2(F(2), F(3)), deltaPosition = new Vector2(F(4), F(5)) } };
				Step();
				Input.touches = new Touch[0];
				return;
			case "axis":
				CrossPlatformInputManager.SetAxis(a[1], F(2));
				break;
			case "wait":
				Wait(F(1));
				return;
			case "show":
				Show(Named(a[1]));
				return;
			default:
				throw new ArgumentException("Unknown command " + a[0]);
		}
		Step();
	}

	static void Show(GameObject o)
	{
		Console.WriteLine($"{o.name}: active {o.activeSelf}, position {o.transform.position}, rotation {o.transform.eulerAngles}");
		foreach (var c in o.components.OfType<Behaviour>())
		{
			// The first matching case wins, so a BoxCollider or CharacterController shows its
			// trigger flag through Collider; behaviours with no case add nothing.
			string holds = c switch
			{
				Animator animator => $", state {animator.state}" + string.Concat(animator.bools.Select(b => $", {b.Key} {b.Value}")),
				Collider collider => ", trigger " + collider.isTrigger,
				Text text => ", text " + text.text,
				Image image => ", fill " + image.fillAmount,
				SplineController spline => ", speed " + spline.Speed,
				bl_MiniMapItem item => ", marker " + (item.shown ? "shown" : "hidden"),
				_ => ""
			};
			Console.WriteLine($"  {c.GetType().Name}: enabled {c.enabled}{holds}");
		}
	}
}
