// Stand-in for Unity's SceneManager: here only the host's register of the scenes the editor would hold (HOST).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();

        /// <summary>
        /// The builder that makes the scene of that build index (HOST).
        /// </summary>
        public static void Register(int buildIndex, Action build)
        {
            builders[buildIndex] = build;
        }

        internal static void Build(int buildIndex)
        {
            Engine.Clear();
            builders[buildIndex]();
        }
    }
}
