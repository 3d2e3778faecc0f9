/*
 * Moves a Transform in a straight line to a fixed end point, in local or world space. Move only
 * stores the target, the end and the duration. runAction reads the start and the offset to the
 * end, and the base CAction update then calls setCompletion with a fraction from 0 to 1.
 */
using UnityEngine;

namespace CAnimationFramework.CAction
{
    //객체를 목표 위치로 이동시킨다. Local position unless told otherwise.
    public class CMoveTo : CAction
    {
        private Transform mTargetTransform;
        private bool      mbLocal;
        private Vector3   mvFinalPos = new Vector3(0.0f, 0.0f, 0.0f);
        private Vector3   mvStartPos = new Vector3(0.0f, 0.0f, 0.0f);
        private Vector3   mvDiffPos  = new Vector3(0.0f, 0.0f, 0.0f);


        public static CMoveTo Move(Transform pTargetTransform, Vector3 pEndPos, float pDuration)
        {
            return Move(pTargetTransform, pEndPos, pDuration, true);
        }


        /// <summary>
        /// pbLocal false moves the world position.
        /// </summary>
        public static CMoveTo Move(Transform pTargetTransform, Vector3 pEndPos, float pDuration, bool pbLocal)
        {
            CMoveTo ret = new CMoveTo();
            ret.mTargetTransform = pTargetTransform;
            ret.mvFinalPos = pEndPos;
            ret.mbLocal = pbLocal;
            ret._Duration = pDuration;
            return ret;
        }


        public override void runAction()
        {
            // The start is read when run, like CRTScaleTo.
            mvStartPos = mbLocal ? mTargetTransform.localPosition : mTargetTransform.position;
            mvDiffPos = mvFinalPos - mvStartPos;
            // Runs after the start is read, so a zero duration, which skips straight to
            // setCompletion(1), still lands on the end point.
            base.runAction();
        }


        public override void setCompletion(float pfCompletion)
        {
            // For example, from (0,0,0) to (4,2,0) at completion 0.5 the object sits at (2,1,0).
            Vector3 lvCurPos = mvStartPos + mvDiffPos * pfCompletion;
            if(mbLocal)
            {
                mTargetTransform.localPosition = lvCurPos;
            }
            else
            {
                mTargetTransform.position = lvCurPos;
            }
        }
    }
}
