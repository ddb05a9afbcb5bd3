namespace Common.Core
{
    /// <summary>A method that takes no arguments and returns nothing, run through a dispatcher.</summary>
    public delegate void Action();
}
