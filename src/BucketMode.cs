namespace NORDEVEX
{
    //Prop Pull Dust Settings
    public enum BucketMode
    {
        Default,
        NoDrain
    }
}
