namespace CAnimationFramework.CAction
{
    public delegate void CActionSetCallback();

    /// <summary>
    /// Runs a main action in the loop its update mode names, driven by CActionSetRunner, and calls
    /// the callback once when the action completes. Stop() ends it at any time.
    /// </summary>
    public class CActionSet
    {
        private CAction            mMainAction;
        private CActionSetCallback mCallback;
        private eActionUpdateMode  meUpdateMode;
        private bool               mbRunning;


        internal eActionUpdateMode UpdateMode
        {
            get { return meUpdateMode; }
        }


        /// <summary>
        /// The action is run now (it takes its start values now); the callback comes from the
        /// runner at the earliest in its next step, so it may use the returned set.
        /// </summary>
        public static CActionSet CreateAndRunWithMainAction(CAction pMainAction, CActionSetCallback pCallback, eActionUpdateMode peUpdateMode)
        {
            CActionSet ret = new CActionSet();
            ret.mMainAction = pMainAction;
            ret.mCallback = pCallback;
            ret.meUpdateMode = peUpdateMode;
            ret.mbRunning = true;
            pMainAction.runAction();
            CActionSetRunner.Add(ret);
            return ret;
        }


        public void Stop()
        {
            mbRunning = false;
        }


        /// <summary>
        /// One step of pfDelta seconds; false once the set is stopped or done, so the runner drops it.
        /// </summary>
        internal bool Step(float pfDelta)
        {
            if(!mbRunning)
            {
                return false;
            }
            if(!mMainAction.IsComplete)
            {
                mMainAction.updateAction(pfDelta);
            }
            if(!mMainAction.IsComplete)
            {
                return true;
            }
            mbRunning = false;
            if(mCallback != null)
            {
                mCallback();
            }
            return false;
        }
    }
}
