namespace DRADEVO.Main
{
    public interface IStandAlone
    {
        void Boot(BootScene bootScene);
    }
}
