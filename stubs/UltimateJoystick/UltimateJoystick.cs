// Stand-in for the Ultimate Joystick asset (on-screen joystick, plain): each joystick's position is host-set, zero by default.
using System.Collections.Generic;
using UnityEngine;

public static class UltimateJoystick {
	// Host setting: joystick name -> stick position (-1..1 per axis).
	public static Dictionary<string, Vector2> Positions = new Dictionary<string, Vector2>();

	public static Vector2 GetPosition(string joystickName) {
		Vector2 p;
		Positions.TryGetValue(joystickName, out p);
		return p;
	}
}
