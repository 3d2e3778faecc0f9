using UnityEngine;
using System.Collections.Generic;

namespace CAnimationFramework.CAction
{
    /// <summary>
    /// The hidden object that steps every running CActionSet in the loop of its mode. Made when
    /// first needed and again after a scene load has destroyed it (its sets go with it).
    /// FPSIndependant sets step by Time.deltaTime, FPSDependant ones by a fixed 1/60 a frame.
    /// </summary>
    internal class CActionSetRunner : MonoBehaviour
    {
        private const float FixedStep = 1.0f/60.0f;

        private static CActionSetRunner sInstance;

        private readonly List<CActionSet> mFixedUpdateSets = new List<CActionSet>();
        private readonly List<CActionSet> mUpdateSets      = new List<CActionSet>();
        private readonly List<CActionSet> mLateUpdateSets  = new List<CActionSet>();


        internal static void Add(CActionSet pSet)
        {
            if(sInstance == null)
            {
                sInstance = new GameObject("CActionSetRunner").AddComponent<CActionSetRunner>();
            }
            sInstance.SetsOf(pSet.UpdateMode).Add(pSet);
        }


        void FixedUpdate()
        {
            StepSets(mFixedUpdateSets);
        }


        void Update()
        {
            StepSets(mUpdateSets);
        }


        void LateUpdate()
        {
            StepSets(mLateUpdateSets);
        }


        List<CActionSet> SetsOf(eActionUpdateMode peMode)
        {
            switch(peMode)
            {
                case eActionUpdateMode.FixedUpdate_FPSDependant:
                case eActionUpdateMode.FixedUpdate_FPSIndependant:
                    return mFixedUpdateSets;
                case eActionUpdateMode.LateUpdate_FPSDependant:
                case eActionUpdateMode.LateUpdate_FPSIndependant:
                    return mLateUpdateSets;
                default:
                    return mUpdateSets;
            }
        }


        // Steps a copy: a set made by a callback waits for the next step; one it stops is dropped.
        void StepSets(List<CActionSet> pSets)
        {
            foreach(CActionSet lSet in pSets.ToArray())
            {
                if(!lSet.Step(IsFPSDependant(lSet.UpdateMode) ? FixedStep : Time.deltaTime))
                {
                    pSets.Remove(lSet);
                }
            }
        }


        static bool IsFPSDependant(eActionUpdateMode peMode)
        {
            return peMode == eActionUpdateMode.FixedUpdate_FPSDependant
                || peMode == eActionUpdateMode.Update_FPSDependant
                || peMode == eActionUpdateMode.LateUpdate_FPSDependant;
        }
    }
}
