/*
 * Turns a Transform's local euler angles toward target angles over the duration. runAction reads
 * the current angles and works out, per axis, the shortest signed turn to the target.
 * setCompletion, called by the base CAction update, adds that fraction of the turn to the start
 * angles.
 */
using UnityEngine;

namespace CAnimationFramework.CAction
{
    //객체를 목표 각도로 회전시킨다. Local euler angles, each turned the short way round.
    public class CRotateTo : CAction
    {
        private Transform mTargetTransform;
        private Vector3   mvFinalAngles = new Vector3(0.0f, 0.0f, 0.0f);
        private Vector3   mvStartAngles = new Vector3(0.0f, 0.0f, 0.0f);
        private Vector3   mvDiffAngles  = new Vector3(0.0f, 0.0f, 0.0f);


        public static CRotateTo Rotate(Transform pTargetTransform, Vector3 pEndAngles, float pDuration)
        {
            CRotateTo ret = new CRotateTo();
            ret.mTargetTransform = pTargetTransform;
            ret.mvFinalAngles = pEndAngles;
            ret._Duration = pDuration;
            return ret;
        }


        public override void runAction()
        {
            mvStartAngles = mTargetTransform.localEulerAngles;
            mvDiffAngles.Set(ShortestTurn(mvStartAngles.x, mvFinalAngles.x), ShortestTurn(mvStartAngles.y, mvFinalAngles.y), ShortestTurn(mvStartAngles.z, mvFinalAngles.z));
            base.runAction();
        }


        public override void setCompletion(float pfCompletion)
        {
            // The end angles match the target only modulo 360 (350 plus 20 gives 370), which is
            // the same rotation.
            mTargetTransform.localEulerAngles = mvStartAngles + mvDiffAngles * pfCompletion;
        }


        // For example, from 350 to 10 turns +20, not -340.
        static float ShortestTurn(float pfFrom, float pfTo)
        {
            // C# % keeps the sign of the dividend, so this lies in (-360, 360) and the checks fold
            // it into [-180, 180]: 10 - 350 = -340, plus 360 gives 20.
            float lfDiff = (pfTo - pfFrom) % 360.0f;
            if(lfDiff > 180.0f)
            {
                lfDiff -= 360.0f;
            }
            else if(lfDiff < -180.0f)
            {
                lfDiff += 360.0f;
            }
            return lfDiff;
        }
    }
}
