namespace CYSALIO.LPF.java
{
    /// <summary>
    /// The ported code's java String: a .NET string, converted both ways implicitly.
    /// </summary>
    public class String
    {
        private readonly string value;

        public String(string value)
        {
            this.value = value;
        }

        public static implicit operator String(string value)
        {
            return value == null ? null : new String(value);
        }

        public static implicit operator string(String value)
        {
            return value == null ? null : value.value;
        }

        public override string ToString()
        {
            return value;
        }
    }
}
