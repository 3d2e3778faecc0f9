namespace CAnimationFramework.CAction
{
    //아무것도 하지 않고 시간만 보낸다. Completes after its duration.
    public class CDelayTime : CAction
    {
        public static CDelayTime Delay(float pDuration)
        {
            CDelayTime ret = new CDelayTime();
            ret._Duration = pDuration;
            return ret;
        }
    }
}
