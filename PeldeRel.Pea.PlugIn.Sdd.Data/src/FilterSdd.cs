/*
 * Supplies XML filter text for master-data queries as composite format strings, each with one {0}
 * slot for string.Format. Each comparison template tests one field against a typed literal. A
 * caller formats each template with its value, concatenates the results into BooleanExpressionAnd
 * or BooleanExpressionOr, and wraps the outcome in FilterExpression, so the tree is built from the
 * inside out. FilterSdd covers firms, clients, locations, contacts, employees and relations, and
 * FilterArticle covers articles. Two FilterSdd members are fixed, complete conditions with no
 * slot, and they are static fields rather than getter properties.
 */
using System;

namespace PeldeRel.Pea.PlugIn.Sdd.Data
{
    /// <summary>
    /// The getters return constant literals, so callers cannot alter those templates. The two
    /// condition fields at the end of this class are assignable, and assigning one changes it for
    /// every later caller in the process.
    /// </summary>
    public static class FilterSdd
    {
        #region Komplexe Ausdrücke

        /// <summary>
        /// Filter
        /// </summary>
        public static string FilterExpression
        {
            get
            {
                // This is the outermost wrapper, and {0} takes the finished expression tree, e.g.
                // string.Format(FilterExpression, string.Format(ComparisonExpressionID, id)) for a
                // single condition. Any literal brace added to a template must be doubled as {{ or
                // }}, or string.Format throws a FormatException.
                return @"<FilterExpression>{0}</FilterExpression>";
            }
        }

        /// <summary>
        /// BooleanExpression und
        /// </summary>
        public static string BooleanExpressionAnd
        {
            get
            {
                // The {0} slot takes the concatenated child expressions. With comparisons c1 and
                // c2, string.Format(BooleanExpressionAnd, c1 + c2) yields one element that holds
                // both. An empty argument leaves an operator element with no operands.
                return @"<BooleanExpression operator=""AND"">{0}</BooleanExpression>";
            }
        }

        /// <summary>
        /// BooleanExpression oder
        /// </summary>
        public static string BooleanExpressionOr
        {
            get
            {
                // Each formatted wrapper is again a single expression element, so AND and OR
                // wrappers can nest. For example, an OR of two ID comparisons can sit inside an
                // AND next to a timestamp comparison.
                return @"<BooleanExpression operator=""OR"">{0}</BooleanExpression>";
            }
        }

        #endregion

        #region Bausteine

        /// <summary>
        /// ComparisonExpression Id
        /// </summary>
        public static string ComparisonExpressionID
        {
            get
            {
                // Matches the record's @ID attribute against a Guid literal. string.Format renders
                // a Guid argument in its hyphenated 36-character D form, so passing the Guid or
                // guid.ToString() gives the same text.
                return @"<ComparisonExpression operator=""Equals"">
                                <LeftOperand>
                                  <Field name=""@ID""/>
                                </LeftOperand>
                                <RightOperand>
                                  <Literal type=""Guid"" value=""{0}""/>
                                </RightOperand>
                              </ComparisonExpression>";
            }
        }

        /// <summary>
        /// ComparisonExpression Kanzlei Synchdatum
        /// </summary>
        public static string ComparisonExpressionClientSynchTime
        {
            get
            {
                // GREATER is strict, so passing the last sync time selects only later changes, and
                // a record stamped exactly at that time is not matched. string.Format renders a
                // DateTime argument with the current culture's default format, so the value text
                // depends on the thread culture unless the caller passes a preformatted string.
                return @"<ComparisonExpression operator=""GREATER"">
                                    <LeftOperand>
                                     <Field name=""@AenderungsTimestamp""/>
                                    </LeftOperand>
                                    <RightOperand>
                                      <Literal type=""DateTime"" value=""{0}""/>
                                    </RightOperand>
                             </ComparisonExpression>";
            }
        }

        /// <summary>
        /// ComparisonExpression Niederlassung Synchdatum.
        /// </summary>
        public static string ComparisonExpressionClientLocationSynchTime
        {
            get
            {
                // Same comparison as the client timestamp template, but the field path runs
                // through Niederlassung, so it tests the location's change time rather than the
                // record's own attribute.
                return @"<ComparisonExpression operator=""GREATER"">
                                    <LeftOperand>
                                     <Field name=""Niederlassung/@AenderungsTimestamp""/>
                                    </LeftOperand>
                                    <RightOperand>
                                      <Literal type=""DateTime"" value=""{0}""/>
                                    </RightOperand>
                             </ComparisonExpression>";
            }
        }

        /// <summary>
        /// ComparisonExpression Kanzlei -> Firma Beziehung Synchdatum.
        /// </summary>
        public static string ComparisonExpressionClientRelationToCompanySynchTime
        {
            get
            {
                // Unlike the other templates, this one is a single line with no whitespace between
                // elements. The timestamp it tests is reached two levels down, under
                // ZugeordneteMandanten/ZugeordneterMandant.
                return @"<ComparisonExpression operator=""GREATER""><LeftOperand><Field name=""ZugeordneteMandanten/ZugeordneterMandant/@AenderungsTimestamp""/></LeftOperand><RightOperand><Literal type=""DateTime"" value=""{0}""/></RightOperand></ComparisonExpression>";
            }
        }

        /// <summary>
        /// ComparisonExpression Adressat Synchdatum.
        /// </summary>
        public static string ComparisonExpressionAdressatSynchTime
        {
            get
            {
                // Tests the change time of the nested Kontakt element, with the same strict
                // GREATER and culture-dependent DateTime text as the client timestamp template.
                return @"<ComparisonExpression operator=""GREATER"">
                                    <LeftOperand>
                                     <Field name=""Kontakt/@AenderungsTimestamp""/>
                                    </LeftOperand>
                                    <RightOperand>
                                      <Literal type=""DateTime"" value=""{0}""/>
                                    </RightOperand>
                             </ComparisonExpression>";
            }
        }

        /// <summary>
        /// ComparisonExpression GSP firm.
        /// </summary>
        public static string ComparisonExpressionGspFirm
        {
            get
            {
                // Matches @FirmenID against a Guid-typed literal, so a Firm's Id formatted into
                // the slot appears in its hyphenated D form.
                return @"<ComparisonExpression operator=""EQUALS"">
                            <LeftOperand>
                             <Field name=""@FirmenID""/>
                            </LeftOperand>
                            <RightOperand>
                              <Literal type=""Guid"" value=""{0}""/>
                            </RightOperand>
                     </ComparisonExpression>";
            }
        }
        /// <summary>
        /// Compares Nummer with a String literal, not a numeric one. For a Firm whose Number is
        /// 4711, string.Format writes the UInt64 as value="4711", with no leading zeros or digit
        /// grouping.
        /// </summary>
        public static string ComparisonExpressionGspNumber
        {
            get
            {
                return @"<ComparisonExpression operator=""Equals"">
                                <LeftOperand>
                                  <Field name=""Nummer""/>
                                </LeftOperand>
                                <RightOperand>
                                  <Literal type=""String"" value=""{0}""/>
                                </RightOperand>
                              </ComparisonExpression>";
            }
        }


        /// <summary>
        /// Gets the adressat name.
        /// </summary>
        /// <value>
        /// The adressat name.
        /// </value>
        public static string ComparisonExpressionAdressatName
        {
            get
            {
                // Applies Equals to the contact's Bezeichnung. The name is inserted verbatim into
                // a double-quoted attribute, so a name containing a quote, an ampersand or a
                // less-than sign must already be escaped, or the result is not well-formed XML.
                return @"<ComparisonExpression operator=""Equals"">
                                    <LeftOperand>
                                      <Field name=""Kontakt/Bezeichnung""/>
                                    </LeftOperand>
                                    <RightOperand>
                                      <Literal type=""String"" value=""{0}""/>
                                    </RightOperand>
                                  </ComparisonExpression>";
            }
        }

        /// <summary>
        /// ComparisonExpression EmployeeNumber
        /// </summary>
        public static string ComparisonExpressionEmployeeNumber
        {
            get
            {
                // Compares the @Nummer attribute as text, and the value goes in unchanged, so
                // "007" and "7" produce different literals.
                return @"<ComparisonExpression operator=""Equals"">
                        <LeftOperand>
            	            <Field name=""@Nummer""/>
                        </LeftOperand>
                        <RightOperand>
            	             <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>";
            }
        }

        /// <summary>
        /// ComparisonExpression EmployeeName
        /// </summary>
        public static string ComparisonExpressionEmployeeName
        {
            get
            {
                // Matches @Name as text, and the value is neither trimmed nor case-folded here, so
                // "Meier " with a trailing space is a different literal from "Meier".
                return @"<ComparisonExpression operator=""Equals"">
                        <LeftOperand>
            	            <Field name=""@Name""/>
                        </LeftOperand>
                        <RightOperand>
            	             <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>";
            }
        }

        /// <summary>
        /// ComparisonExpression EmployeeGuid
        /// </summary>
        public static string ComparisonExpressionEmployeeGuid
        {
            get
            {
                // Matches @Id but declares the literal as String, so the id appears as whatever
                // text the caller supplies. A Guid argument becomes its lower-case hyphenated D
                // form.
                return @"<ComparisonExpression operator=""Equals"">
                        <LeftOperand>
            	            <Field name=""@Id""/>
                        </LeftOperand>
                        <RightOperand>
            	             <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>";
            }
        }

        /// <summary>
        /// ComparisonExpression Mitarbeiter Synchdatum.
        /// </summary>
        public static string ComparisonExpressionEmployeeSynchTime
        {
            get
            {
                // Applies a strict GREATER to AenderungsTimestamp, written as a plain field name
                // without the @ that the client timestamp templates use. The DateTime text follows
                // the same culture rule as those templates.
                return @"<ComparisonExpression operator=""GREATER"">
                                    <LeftOperand>
                                     <Field name=""AenderungsTimestamp""/>
                                    </LeftOperand>
                                    <RightOperand>
                                      <Literal type=""DateTime"" value=""{0}""/>
                                    </RightOperand>
                             </ComparisonExpression>";
            }
        }

        /// <summary>
        /// ComparisonExpression Mitarbeiter PersonId.
        /// </summary>
        public static string ComparisonExpressionEmployeePersonId
        {
            get
            {
                // Matches PersonId against a String literal. Whatever argument is passed is
                // rendered through its string form and inserted unchanged.
                return @"<ComparisonExpression operator=""Equals"">
                                    <LeftOperand>
                                     <Field name=""PersonId""/>
                                    </LeftOperand>
                                    <RightOperand>
                                      <Literal type=""String"" value=""{0}""/>
                                    </RightOperand>
                             </ComparisonExpression>";
            }
        }

        /// <summary>
        /// Gets the comparison expression employee location id.
        /// </summary>
        /// <value>
        /// The comparison expression employee location id.
        /// </value>
        public static string ComparisonExpressionEmployeeLocationId
        {
            get
            {
                // Selects employees by location through the Detail/NiedID path and compares it
                // with a String literal, not a Guid literal.
                return @"<ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""Detail/NiedID""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                      </ComparisonExpression>";
            }
        }

        /// <summary>
        /// Gets the comparison expression relation type.
        /// </summary>
        /// <value>
        /// The comparison expression relation type.
        /// </value>
        public static string ComparisonExpressionRelationType
        {
            get
            {
                // Filters on @ArtID with a String literal. It can be combined with
                // ComparisonExpressionRelationFirm inside BooleanExpressionAnd to restrict one
                // relation type to one MandantenID.
                return @"<ComparisonExpression operator=""Equals"">
                        <LeftOperand>
            	            <Field name=""@ArtID""/>
                        </LeftOperand>
                        <RightOperand>
            	             <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>";
            }
        }

        /// <summary>
        /// Gets the comparison expression relation firm.
        /// </summary>
        /// <value>
        /// The comparison expression relation firm.
        /// </value>
        public static string ComparisonExpressionRelationFirm
        {
            get
            {
                // Matches MandantenID against a Guid-typed literal. For example, formatting this
                // template with a Guid argument writes its hyphenated D form into the value.
                return @"<ComparisonExpression operator=""Equals"">
                        <LeftOperand>
            	            <Field name=""MandantenID""/>
                        </LeftOperand>
                        <RightOperand>
            	             <Literal type=""Guid"" value=""{0}""/>
                        </RightOperand>
                    </ComparisonExpression>";
            }
        }

        /// <summary>
        /// Holt den Ausdruck ComparisonExpressonClientIsEoMandantAndStatusActive.
        /// </summary>
        public static string ComparisonExpressonClientIsEoMandantAndStatusActive = @"<BooleanExpression operator=""AND""><ComparisonExpression operator=""EQUALS""><LeftOperand><Field name=""@IstEOMandant""/></LeftOperand><RightOperand><Literal type=""Int16"" value=""1""/></RightOperand></ComparisonExpression><ComparisonExpression operator=""EQUALS""><LeftOperand><Field name=""@Status""/></LeftOperand><RightOperand><Literal type=""Int16"" value=""1""/></RightOperand></ComparisonExpression></BooleanExpression>";

        /// <summary>
        /// Holt den Ausdruck ComparisonExpressionClientIsStatusActive.
        /// </summary>
        public static string ComparisonExpressionClientIsStatusActive = @"<ComparisonExpression operator=""EQUALS"">
                <LeftOperand><Field name = ""@Status"" /></LeftOperand>
                <RightOperand><Literal type=""Byte"" value=""1""/></RightOperand>
            </ComparisonExpression>";

        #endregion
    }

    /// <summary>
    /// Applies the same fill-and-wrap scheme to articles. The class has no wrappers of its own, so
    /// article conditions are combined and wrapped with the FilterSdd boolean and filter templates.
    /// </summary>
    public static class FilterArticle
    {
        #region Bausteine

        /// <summary>
        /// ComparisonExpression Id
        /// </summary>
        public static string ComparisonExpressionArticleID
        {
            get
            {
                // Matches the article's id as a Guid literal. The field is spelled @Id here,
                // whereas FilterSdd.ComparisonExpressionID uses @ID.
                return @"<ComparisonExpression operator=""Equals"">
                                <LeftOperand>
                                  <Field name=""@Id""/>
                                </LeftOperand>
                                <RightOperand>
                                  <Literal type=""Guid"" value=""{0}""/>
                                </RightOperand>
                              </ComparisonExpression>";
            }
        }

        /// <summary>
        /// Artikel-Nr
        /// </summary>
        public static string ComparisonExpressionArticleNumber
        {
            get
            {
                // Compares Artikelnr as text, and the number goes in verbatim, so "00123" and
                // "123" produce different literals.
                return @"<ComparisonExpression operator=""Equals"">
                            <LeftOperand>
                              <Field name=""Artikelnr""/>
                            </LeftOperand>
                            <RightOperand>
                              <Literal type=""String"" value=""{0}""/>
                            </RightOperand>
                          </ComparisonExpression>";
            }
        }

        /// <summary>
        /// Artikel-Bezeichnung
        /// </summary>
        public static string ComparisonExpressionArticleName
        {
            get
            {
                // Applies Equals to Bezeichnung with the name inserted unchanged, and the template
                // adds no wildcard or pattern characters of its own.
                return @"<ComparisonExpression operator=""Equals"">
                            <LeftOperand>
                              <Field name=""Bezeichnung""/>
                            </LeftOperand>
                            <RightOperand>
                              <Literal type=""String"" value=""{0}""/>
                            </RightOperand>
                          </ComparisonExpression>";
            }
        }

        /// <summary>
        /// ComparisonExpression Artikel Synchdatum.
        /// </summary>
        public static string ComparisonExpressionArticleSynchTime
        {
            get
            {
                // This change filter applies a strict GREATER to @AlterationDate instead of the
                // AenderungsTimestamp fields used in FilterSdd. An article altered exactly at the
                // passed time is not returned.
                return @"<ComparisonExpression operator=""GREATER"">
                                    <LeftOperand>
                                     <Field name=""@AlterationDate""/>
                                    </LeftOperand>
                                    <RightOperand>
                                      <Literal type=""DateTime"" value=""{0}""/>
                                    </RightOperand>
                             </ComparisonExpression>";
            }
        }

        /// <summary>
        /// Firmenbedingung
        /// </summary>
        public static string ComparisonExpressionFirm
        {
            get
            {
                // Restricts articles by @SddId against a Guid-typed literal. It is meant to be
                // ANDed with the other article conditions, e.g.
                // string.Format(ComparisonExpressionFirm, id) placed next to a timestamp
                // comparison.
                return @"<ComparisonExpression operator=""EQUALS"">
                            <LeftOperand>
                             <Field name=""@SddId""/>
                            </LeftOperand>
                            <RightOperand>
                              <Literal type=""Guid"" value=""{0}""/>
                            </RightOperand>
                     </ComparisonExpression>";
            }
        }

        #endregion
    }
}
