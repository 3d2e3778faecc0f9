/*
 * Runs several actions side by side as one action. runAction and updateAction pass the call to
 * every child, then mark the group complete once each child is.
 */
namespace CAnimationFramework.CAction
{
    //여러 액션을 동시에 실행한다. Completes when all of its actions have.
    public class CSpawnAction : CAction
    {
        private CAction[] mActions;


        public static CSpawnAction SpawnWithActions(params CAction[] pActions)
        {
            CSpawnAction ret = new CSpawnAction();
            ret.mActions = pActions;
            return ret;
        }


        public override void runAction()
        {
            mfCompletion = 0.0f;
            meState = ActionState.ActionRun;
            foreach(CAction lAction in mActions)
            {
                lAction.runAction();
            }
            // Checked at once because children with zero or negative duration complete inside
            // runAction; if all do, or the array is empty, the group completes before any update.
            checkCompletion();
        }


        public override void updateAction(float pfDelta)
        {
            if(meState != ActionState.ActionRun)
            {
                return;
            }
            foreach(CAction lAction in mActions)
            {
                // Every child gets the same delta; a child that has finished returns early from
                // its own updateAction.
                lAction.updateAction(pfDelta);
            }
            checkCompletion();
        }


        public override void skipAction()
        {
            foreach(CAction lAction in mActions)
            {
                if(!lAction.IsComplete)
                {
                    lAction.skipAction();
                }
            }
            OnActionComplete();
        }


        private void checkCompletion()
        {
            foreach(CAction lAction in mActions)
            {
                if(!lAction.IsComplete)
                {
                    return;
                }
            }
            OnActionComplete();
        }
    }
}
