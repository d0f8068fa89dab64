/*
 * Carries an analysis outcome: the result XML plus an error type and message, of which only the
 * error fields appear in ToString.
 */
using Torderel.Framework.ServiceBus;

namespace PeldeRel.Recognition
{
    public class AnalyseResult : BusinessObject
    {
        public string ResultXml { get; set; }
        public ErrorType ErrorType { get; set; }
        public string ErrorMessage { get; set; }
        public override string ToString() => $"ErrorType: {ErrorType}, ErrorMessage: {ErrorMessage}";
    }

}
