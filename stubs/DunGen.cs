// A plain stand-in for DunGen, written for this project: it is not DunGen. Generate lays out no
// rooms: it writes the length multiplier it generates with, then runs the registered
// post-process steps, the BeforeBuiltIn ones before the AfterBuiltIn ones.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DunGen
{
    public enum PostProcessPhase { BeforeBuiltIn, AfterBuiltIn }

    public class DungeonGenerator
    {
        public float LengthMultiplier = 1f;
        private readonly List<(Action<DungeonGenerator> step, int priority, PostProcessPhase phase)> steps =
            new List<(Action<DungeonGenerator>, int, PostProcessPhase)>();

        public void RegisterPostProcessStep(Action<DungeonGenerator> step, int priority, PostProcessPhase phase)
        {
            steps.Add((step, priority, phase));
        }

        public void Generate()
        {
            Console.WriteLine($"DunGen: dungeon generated with length multiplier {LengthMultiplier}");
            foreach (var registered in steps.OrderBy(s => s.phase).ToList())
                registered.step(this);
        }
    }

    public class RuntimeDungeon : MonoBehaviour
    {
        public DungeonGenerator Generator = new DungeonGenerator();

        public void Generate()
        {
            Generator.Generate();
        }
    }
}
