/*
 * Carries RBA command 30, whose request holds a single advertisement count.
 */
namespace Sybeno.RBA.SDK.Message
{
    /// <summary> 
    /// Command = 30: Advertising
    /// </summary> 
    public class x30_Advertising
    {
        /// <summary>
        ///  Advertising (request).
        /// </summary>
        [RBAMessage("30.")]
        public class Request : BaseMessage, IRBARequest
        {
            private int _numberOfAdds;
            public int NumberOfAds
            {
                get { return _numberOfAdds; }
                set { _numberOfAdds = value; }
            }

            protected override void ReadFrom(RBAByteReader reader)
            {
                // The count is read as a delimited decimal field and cast to int, which drops any
                // fractional part.
                NumberOfAds = (int)reader.ReadDecimalField();
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.Write(NumberOfAds);
            }
        }
    }
}
