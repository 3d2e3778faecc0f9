using UnityEngine;

namespace CAnimationFramework.CAction
{
    //모든 액션의 기반. An action goes ActionNone -> ActionRun (runAction) -> ActionComplete.
    public abstract class CAction
    {
        public enum ActionState
        {
            ActionNone,
            ActionRun,
            ActionComplete
        }

        // Float steps of 1/60 may leave the sum a hair under 1; this much short counts as done.
        private const float CompletionTolerance = 0.0001f;

        protected float       _Duration;
        protected float       mfRate;
        protected float       mfCompletion;
        protected ActionState meState = ActionState.ActionNone;

        public bool IsComplete
        {
            get { return meState == ActionState.ActionComplete; }
        }


        /// <summary>
        /// Starts the action; a zero or negative duration completes it at once.
        /// </summary>
        public virtual void runAction()
        {
            if(_Duration <= 0)
            {
                this.skipAction();
            }
            else
            {
                mfRate = 1.0f/_Duration;
                mfCompletion = 0.0f;
                meState = ActionState.ActionRun;
            }
        }


        /// <summary>
        /// Advances a running action by pfDelta seconds: completion grows by rate times delta,
        /// clamped to 1, where the action completes.
        /// </summary>
        public virtual void updateAction(float pfDelta)
        {
            if(meState != ActionState.ActionRun)
            {
                return;
            }
            mfCompletion += mfRate * pfDelta;
            if(mfCompletion >= 1.0f - CompletionTolerance)
            {
                mfCompletion = 1.0f;
                setCompletion(1.0f);
                OnActionComplete();
            }
            else
            {
                setCompletion(mfCompletion);
            }
        }


        public virtual void setCompletion(float pfCompletion)
        {
        }


        public virtual void skipAction()
        {
            setCompletion(1.0f);
            OnActionComplete();
        }


        /// <summary>
        /// The action that undoes this one; none unless an action defines it.
        /// </summary>
        public virtual CAction reverseAction()
        {
            return null;
        }


        protected virtual void OnActionComplete()
        {
            mfCompletion = 1.0f;
            meState = ActionState.ActionComplete;
        }
    }
}
