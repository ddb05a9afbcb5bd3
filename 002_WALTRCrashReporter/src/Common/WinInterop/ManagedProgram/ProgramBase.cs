namespace Common.WinInterop.ManagedProgram
{
    /// <summary>Base of the running program's settings; the last one created is <see cref="Current"/>.</summary>
    public abstract class ProgramBase
    {
        protected ProgramBase()
        {
            Current = this;
        }

        public static ProgramBase Current { get; private set; }
    }
}
