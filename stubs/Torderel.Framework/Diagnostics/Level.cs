// Stand-in for the vendor framework's trace levels (Torderel.Framework.Diagnostics.Level).
// Lower values are more important; a message is written when its level is at or below the configured level.
namespace Torderel.Framework.Diagnostics
{
    public enum Level
    {
        None = -1,
        Critical = 0,
        Error = 1,
        Root = 2,
        Warning = 3,
        Normal = 4,
        Info = 5,
        INFO = 5,
        Information = 5,
        Operation = 6,
        Final = 7,
        Middle = 8,
        Medium = 8,
        Post = 8,
        Function = 9,
        Method = 10,
        Model = 11,
        Texts = 12,
        Detailed = 13,
        Low = 13,
        Values = 15,
        Extended = 14,
        MethodParameter = 15,
        Internal = 16,
        Private = 17,
        Verbose = 18,
        Debug = 19,
        Debug1 = 20,
        Debug2 = 21,
        All = 100,
        Full = 100,
    }
}
