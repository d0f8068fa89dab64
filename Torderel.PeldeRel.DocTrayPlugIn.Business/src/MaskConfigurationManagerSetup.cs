/*
 * Turns the deserialised XML setup of the mask configuration manager into a dictionary of provider
 * setups keyed by each provider's Key. The data constructor accepts only a
 * MaskConfigurationManagerSetupXml instance. It passes the token replacer and its context on to
 * every MaskConfigurationProviderSetup it creates. GetConfigurationData returns null.
 */
using System.Collections.Generic;
using System.Linq;

using PeldeRel.Dokumentekorb.Public.Interface.MaskConfiguration;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Utility;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Setup for the MaskConfigurationManager including all providers and configurations.
    /// </summary>
    [ConfigurationSerializable(typeof(MaskConfigurationManagerSetupXml), UseTokenReplacer = true)]
    public sealed class MaskConfigurationManagerSetup : IConfigurationSerializable
    {
        /// <summary>
        /// All providers including all configurations in programpart based order.
        /// </summary>
        internal IDictionary<string, MaskConfigurationProviderSetup> MaskConfigurationProviderSetups
        {
            get
            {
                // Returns the dictionary itself, not a copy, so internal callers see the loaded
                // setups directly.
                return this.maskConfigurationProviderSetupsDict;
            }
        }

        /// <summary>
        /// All providers including all configurations in programpart based order.
        /// </summary>
        private readonly IDictionary<string, MaskConfigurationProviderSetup> maskConfigurationProviderSetupsDict = new Dictionary<string, MaskConfigurationProviderSetup>();

        /// <summary>
        /// Initializes a new instance of the <see cref="MaskConfigurationManagerSetup"/> class.
        /// </summary>
        public MaskConfigurationManagerSetup()
        {
        }

        /// <summary>
        /// Creates Setup from XML.
        /// </summary>
        public MaskConfigurationManagerSetup(object data, ITokenReplacer tokenReplacer, object tokenProviderContext)
        {
            // The type check is exact: null, a derived type or any other type leaves the
            // dictionary empty instead of throwing.
            if (data != null && data.GetType() == typeof(MaskConfigurationManagerSetupXml))
            {
                LoadSetup(data as MaskConfigurationManagerSetupXml, tokenReplacer, tokenProviderContext);
            }
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        /// <returns></returns>
        public object GetConfigurationData()
        {
            // Not used
            return null;
        }

        /// <summary>
        /// Load setup from XML.
        /// </summary>
        /// <param name="setupXml"></param>
        /// <param name="tokenReplacer"></param>
        /// <param name="tokenProviderContext"></param>
        private void LoadSetup(MaskConfigurationManagerSetupXml setupXml, ITokenReplacer tokenReplacer, object tokenProviderContext)
        {
            // Clearing first makes a repeated load replace the providers rather than merge with
            // them. A null Providers array leaves the dictionary empty.
            this.maskConfigurationProviderSetupsDict.Clear();

            if (setupXml.Providers != null)
            {
                foreach (MaskConfigurationProviderSetupXml item in setupXml.Providers)
                {
                    // Dictionary.Add throws on a duplicate key and on a null key, so every
                    // provider Key in the XML must be set and unique. Providers added before such
                    // a failure remain in the dictionary.
                    this.maskConfigurationProviderSetupsDict.Add(item.Key,
                        new MaskConfigurationProviderSetup(item, tokenReplacer, tokenProviderContext));
                }
            }
        }
    }
}
