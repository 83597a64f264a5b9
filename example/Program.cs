// Does the engine's part, as Unity would: puts the scenes in the build list, loads the logo scene,
// runs frames, and where the player would have solved a level, finishes it.
using System;
using System.Linq;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

SceneManager.scenesInBuildSettings.AddRange(new Action[] { Scenes.Logo, Scenes.Level, Scenes.ThanksLevel });
SceneManager.LoadScene(0);
Engine.Run(1.2f);
Report("Logo scene, logo slid in");
LevelAnimator.Get().NextLevel();
Engine.Run(0.1f);
Report("Level intro under way");
Engine.Run(2.5f);
Report("Level playable");
LevelAnimator.Get().AnimateLevelFinish();
Engine.Run(1f);
Report("Level solved, finish under way");
Engine.Run(1.2f);
Report("Next level loaded");
Engine.Run(2.5f);
Report("Level playable");
LevelAnimator.Get().AnimateLevelFinish();
Engine.Run(3f);
Report("Thanks-for-playing level solved");

static void Report(string step)
{
	Console.WriteLine($"{Engine.time:0.00}s {step}: scene {SceneManager.GetActiveScene().buildIndex}, animating {LevelAnimator.Get().IsAnimatingLevel()}");
	Console.WriteLine("  scales: " + string.Join(", ", Object.FindObjectsOfType<Transform>().Select(t => $"{t.gameObject.name} {t.localScale.x:0.###}")));
	Console.WriteLine("  lights: " + string.Join(", ", Object.FindObjectsOfType<Light>().Select(l => $"{l.gameObject.name} {l.intensity:0.##}")));
	Console.WriteLine("  sounds: " + string.Join(", ", MasterAudio.played));
	MasterAudio.played.Clear();
}
