/*
 * Grows or shrinks a Transform's local scale linearly to a target. runAction takes the scale at
 * that moment and its difference to the target, and setCompletion sets the start plus the
 * completed fraction of that difference.
 */
using UnityEngine;

namespace CAnimationFramework.CAction
{
    //객체의 크기를 변화시킨다 (Transform).
    public class CScaleTo : CAction
    {
        private Transform mTargetTransform;
        private Vector3   mvFinalScale = new Vector3(0.0f, 0.0f, 0.0f);
        private Vector3   mvStartScale = new Vector3(0.0f, 0.0f, 0.0f);
        private Vector3   mvDiffScale  = new Vector3(0.0f, 0.0f, 0.0f);


        public static CScaleTo Scale(Transform pTargetTransform, Vector3 pEndScale, float pDuration)
        {
            CScaleTo ret = new CScaleTo();
            ret.mTargetTransform = pTargetTransform;
            ret.mvFinalScale = pEndScale;
            ret._Duration = pDuration;
            return ret;
        }


        public override void runAction()
        {
            mvStartScale = mTargetTransform.localScale;
            mvDiffScale = mvFinalScale - mvStartScale;
            base.runAction();
        }


        public override void setCompletion(float pfCompletion)
        {
            // For example, from 1 to 3 at completion 0.25 gives 1.5 on each axis.
            mTargetTransform.localScale = mvStartScale + mvDiffScale * pfCompletion;
        }
    }
}
