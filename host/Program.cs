using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace NORDEVEX.Host
{
    /// <summary>
    /// Plays Unity's part: builds the scene, then reads lines "H V N" (hold the Horizontal and
    /// Vertical axes at H and V for N frames), runs the frames and prints what the player sees.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            UnityEngine.Random.InitState(1);
            var log = new StringWriter();
            Debug.Output = log;
            var scene = HostScene.Build();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length != 3)
                    continue;
                float h = float.Parse(parts[0], CultureInfo.InvariantCulture);
                float v = float.Parse(parts[1], CultureInfo.InvariantCulture);
                int frames = int.Parse(parts[2], CultureInfo.InvariantCulture);
                Input.SetAxisRaw("Horizontal", h);
                Input.SetAxisRaw("Vertical", v);
                Input.SetAxis("Horizontal", h);
                Input.SetAxis("Vertical", v);
                FrameLoop.Run(frames, HostScene.FrameTime);
                var hero = scene.Hero.transform;
                Console.WriteLine($"input {h} {v} x{frames}: hero at {hero.position} facing {hero.forward}, camera at {scene.Follower.transform.position}");
                // The stand-in AudioSource logs each play; other log lines go to standard error.
                var logLines = log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
                log.GetStringBuilder().Clear();
                var sounds = logLines.Where(l => l.StartsWith("[audio] ")).Select(l => l.Split(' ')[1]).GroupBy(n => n);
                foreach (var other in logLines.Where(l => !l.StartsWith("[audio] ")))
                    Console.Error.WriteLine(other);
                int dust = UnityEngine.Object.FindObjectsOfType<GameObject>().Count(g => g.name == scene.DustPrefab.name + "(Clone)");
                Console.WriteLine($"  dust alive {dust}, sounds: {string.Join(", ", sounds.Select(g => $"{g.Key} x{g.Count()}"))}");
            }
        }
    }
}
