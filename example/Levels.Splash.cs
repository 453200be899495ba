// The first level: the splash screen and the first-launch defaults.
using UnityEngine;

public static partial class Levels
{
	static void splash()
	{
		GameObject splash = Obj("splash");
		Add<ixvotra_splash_script>(splash);
		Add<variables_s>(splash);
	}
}
