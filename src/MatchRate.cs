namespace DordaNia.iContact.WinClient
{
    /// <summary>
    /// How closely two names sound alike. A higher value is a closer match.
    /// </summary>
    public class MatchRate
    {
        public const int NoMatch = 0;
        public const int Minimal = 1;
        public const int Normal = 2;
        public const int Strong = 3;

        public MatchRate(int value)
        {
            this.Value = value;
        }

        public int Value { get; private set; }
    }
}
