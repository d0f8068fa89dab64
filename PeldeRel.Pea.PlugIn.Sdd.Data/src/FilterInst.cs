/*
 * Holds XML comparison-expression templates for filtering institution records, each a single
 * condition on one field with one {0} placeholder that the caller fills with the value to match.
 * Each getter returns a fixed string, so the properties share no state and can be read in any
 * order. The placeholder suits string.Format because it is the only brace pair in every template.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data
{
    public static class FilterInst
    {
        /// <summary>
        /// Compares Bezeichnung1 with Equals against a String literal, so formatting with "Zentrum"
        /// yields value="Zentrum" and only that exact text matches.
        /// </summary>
        public static string FormatFilterInstName
        {
            get
            {
                string formatFilterInstName =
                                   @"<ComparisonExpression operator=""Equals"">
                            <LeftOperand>
                              <Field name=""Bezeichnung1""/>
                            </LeftOperand>
                            <RightOperand>
                              <Literal type=""String"" value=""{0}""/>
                            </RightOperand>
                          </ComparisonExpression>";
                return formatFilterInstName;
            }
        }

        /// <summary>
        /// Inst.Nr is compared as a String literal, so a number passed to string.Format such as 42
        /// is rendered as the text "42" before matching.
        /// </summary>
        public static string FormatFilterInstNumber
        {
            get
            {
                string formatFilterInstNumber =
                                 @"<ComparisonExpression operator=""Equals"">
                            <LeftOperand>
                              <Field name=""Inst.Nr""/>
                            </LeftOperand>
                            <RightOperand>
                              <Literal type=""String"" value=""{0}""/>
                            </RightOperand>
                          </ComparisonExpression>";
                return formatFilterInstNumber;
            }
        }

        /// <summary>
        /// Id is also typed as a String literal here, so the match is on text rather than on a
        /// numeric value.
        /// </summary>
        public static string FormatFilterInstId
        {
            get
            {
                string formatFilterInstId =
                                @"<ComparisonExpression operator=""Equals"">
                            <LeftOperand>
                              <Field name=""Id""/>
                            </LeftOperand>
                            <RightOperand>
                              <Literal type=""String"" value=""{0}""/>
                            </RightOperand>
                          </ComparisonExpression>";
                return formatFilterInstId;
            }
        }

        /// <summary>
        /// Same Equals shape as the other templates, applied to the INST.NATION field.
        /// </summary>
        public static string FormatFilterInstNation
        {
            get
            {
                string formatFilterInstNation =
                        @"<ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                            <Field name=""INST.NATION""/>
                        </LeftOperand>
                        <RightOperand>
                            <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                     </ComparisonExpression>";
                return formatFilterInstNation;
            }
        }
        /// <summary>
        /// Uses Greater rather than Equals, so only records changed strictly after the supplied
        /// moment are kept. A record whose INST.AENDERUNGSDATUM equals that moment exactly is
        /// excluded. The literal is typed DateTime, so the filled text has to be a date value.
        /// </summary>
        public static string FormatFilterInstAenderungsdatum
        {
            get
            {
                string formatFilterInstAendatum =
                      @"<ComparisonExpression operator=""Greater"">
                    <LeftOperand>
                      <Field name=""INST.AENDERUNGSDATUM""/>
                    </LeftOperand>
                    <RightOperand>
                      <Literal type=""DateTime"" value=""{0}""/>
                    </RightOperand>
                    </ComparisonExpression>";
                return formatFilterInstAendatum;
            }
        }
    }
}
