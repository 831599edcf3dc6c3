/*
 * Declares the generator's object locations, a bundle of spawn data and the modes for choosing
 * sections.
 */
using UnityEngine;

// Object spawn data
namespace InfiniteRunner.InfiniteGenerator
{
    public enum ObjectLocation { Center, Left, Right, Last };

    /// <summary>
    /// As a struct this is copied on assignment and when passed by value, so edits to a copy never
    /// reach the original.
    /// </summary>
    public struct ObjectSpawnData
    {
        public float largestScene;
        public bool useWidthBuffer;
        
        // Location index data
        public int slotPositions;

        // Section Data
        public int section;
        public bool sectionTransition;
        public int prevSection;

        // For powerups
        public bool turnSpawned;
    }
    
    public enum SectionSelectionType
    {
        ProbabilityRandom,
        ProbabilityLoop,
        Linear,
        None,
    }
}
