/*
 * Two tween actions built on CAction: one scales a RectTransform, one recolors a Text. A static
 * factory stores the target, end value and duration. runAction records the current value as the
 * start and computes the difference to the end; a duration of zero or less completes at once
 * through skipAction, otherwise it sets mfRate to one over the duration, zeroes mfCompletion and
 * marks ActionRun. setCompletion writes start plus difference times completion, and skipAction
 * writes completion 1 and calls OnActionComplete.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CAnimationFramework.CAction
{
    //인스턴스형(Instant), 객체의 크기를 변화시킨다.
    public class CRTScaleTo : CAction
    {
        private RectTransform mTargetTransform;
        private Vector3       mvFinalScale = new Vector3(0.0f, 0.0f, 0.0f);
        private Vector3       mvStartScale = new Vector3(0.0f, 0.0f, 0.0f);
        /// <summary>
        /// End minus start per axis, computed in runAction.
        /// </summary>
        private Vector3       mvDiffScale  = new Vector3(0.0f, 0.0f, 0.0f);
        private Vector3       mvCurScale   = new Vector3(0.0f, 0.0f, 0.0f);

        public static CRTScaleTo ScaleTo( RectTransform pTargetTransform, Vector3 pEndScale, float pDuration)
        {
            CRTScaleTo ret = new CRTScaleTo();
            ret.actionWith(pTargetTransform, pEndScale, pDuration);
            return ret;
        }


        protected void actionWith(RectTransform pTargetTransform, Vector3 pEndScale, float pDuration)
        {
            // Components are copied into the field instance rather than replacing it.
            mvFinalScale.Set(pEndScale.x, pEndScale.y, pEndScale.z);
            mTargetTransform = pTargetTransform;
            _Duration = pDuration;
        }


        public override void runAction()
        {
            // The start scale is read when the action runs, not when it is created, so the tween
            // begins from the scale current at that moment.
            mvStartScale = mTargetTransform.localScale;
            mvDiffScale.Set(mvFinalScale.x - mvStartScale.x, mvFinalScale.y - mvStartScale.y, mvFinalScale.z - mvStartScale.z);
            if(_Duration <= 0)
            {
                this.skipAction();
            }
            else
            {
                // E.g. a duration of 0.5 gives mfRate 2.
                mfRate = 1.0f/_Duration;
                mfCompletion = 0.0f;
                meState = ActionState.ActionRun;
            }
        }


        public override void setCompletion(float pfCompletion)
        {
            // Linear interpolation: start (1,1,1), end (2,2,1) and completion 0.25 give
            // (1.25,1.25,1).
            mvCurScale.Set(mvDiffScale.x * pfCompletion, mvDiffScale.y * pfCompletion, mvDiffScale.z * pfCompletion);
            mvCurScale.Set(mvStartScale.x + mvCurScale.x, mvStartScale.y + mvCurScale.y, mvStartScale.z + mvCurScale.z);
            mTargetTransform.localScale = mvCurScale;
        }


        public override void skipAction()
        {
            setCompletion(1.0f);
            OnActionComplete();
        }


        public override CAction reverseAction()
        {
            // Targets the start scale recorded by runAction, reusing the same duration; before
            // runAction has run that is the zero vector.
            return CRTScaleTo.ScaleTo(mTargetTransform, mvStartScale, _Duration);
        }

    }


    //객체의 컬러를 변경시킨다.
    public class CTextColorTo : CAction
    {
        private Text    _TargetText;
        private Color   mStartColor = new Color(0, 0, 0, 0);
        private Color   mEndColor   = new Color(0, 0, 0, 0);
        private Color   mCurColor   = new Color(0, 0, 0, 0);
        /// <summary>
        /// Holds per-channel differences, with x, y, z and w standing for r, g, b and a.
        /// </summary>
        private Vector4 mColorDiff  = new Color(0, 0, 0, 0);


        public static CTextColorTo ChangeColorTo( Text pText, Color pEndColor, float pDuration)
        {
            CTextColorTo ret = new CTextColorTo();
            ret.actionWith(pText, pEndColor, pDuration);
            return ret;
        }


        protected void  actionWith(Text pText, Color pEndColor, float pDuration)
        {
            _TargetText = pText;
            mEndColor = pEndColor;
            _Duration = pDuration;
        }


        public override void runAction()
        {
            // As with scale, the start color is read at run time, so all four channels, alpha
            // included, tween from the current color.
            mStartColor = _TargetText.color;
            mColorDiff.Set(mEndColor.r - mStartColor.r, mEndColor.g - mStartColor.g, mEndColor.b - mStartColor.b, mEndColor.a - mStartColor.a);
            if(_Duration <= 0)
            {
                this.skipAction();
            }
            else
            {
                meState = ActionState.ActionRun;
                mfCompletion = 0.0f;
                mfRate = 1.0f/_Duration;
            }
        }


        public override void setCompletion(float pfCompletion)
        {
            // E.g. start red 0.2, end red 1 and completion 0.5 give 0.6; the other channels follow
            // the same formula.
            mCurColor.r = mStartColor.r + (mColorDiff.x * pfCompletion);
            mCurColor.g = mStartColor.g + (mColorDiff.y * pfCompletion);
            mCurColor.b = mStartColor.b + (mColorDiff.z * pfCompletion);
            mCurColor.a = mStartColor.a + (mColorDiff.w * pfCompletion);
            _TargetText.color = mCurColor;
        }


        public override void skipAction()
        {
            setCompletion(1.0f);
            OnActionComplete();
        }
    }



}
