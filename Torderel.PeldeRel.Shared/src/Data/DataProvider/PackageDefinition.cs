/*
 * Splits the Guid space into contiguous, inclusive ranges for reading case files in packages. The
 * count-based overload turns a total and a package size into a package number. The other overload
 * rounds that number up to a power of two and builds ranges by dividing only the last 12-hex-digit
 * group of the Guid.
 */
using Torderel.PeldeRel.Shared.Base.Data.DataProvider;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using System;
using System.Collections.Generic;
using OpCodes = Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes;

namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    /// <summary>
    /// Defines the package start guid and end guid
    /// </summary>
    public class PackageDefinition
    {
        /// <summary>
        /// A packageSize of 0 or less yields one range covering every Guid. Otherwise the total is
        /// divided and rounded up: 2500 with size 1000 gives 3, 2000 gives 2, and a total of 0
        /// gives 0, which the other overload turns into one range.
        /// </summary>
        public static IList<PackageDefinition> CreateGuidPackages(int totalCount, int packageSize)
        {
            using(var scope = DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.PackageDefinitionModule.CreateGuidPackages, null, Namespace.TraceCategory, null))
            {
                if(packageSize <= 0)
                {
                    scope.RecordInformation("Package size is {0}! One guid package, including all guids, is built!", packageSize);
                    return CreateGuidPackages(1);
                }
                else
                {
                    int packageCount = (totalCount % packageSize != 0) ? ((totalCount / packageSize) + 1) : (totalCount / packageSize);
                    scope.RecordInformation("Calculated number of packages: {0}", packageCount);
                    return CreateGuidPackages(packageCount);
                }
            }
        }

        public static IList<PackageDefinition> CreateGuidPackages(int packageNumber)
        {
            using(var scope = DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.PackageDefinitionModule.CreateGuidPackages, null, Namespace.TraceCategory, null))
            {
                // Zero, negative and one all produce a single range from the all-zero Guid to the
                // all-F Guid.
                if(packageNumber <= 1)
                {
                    return new List<PackageDefinition>(1) {new PackageDefinition(new Guid("00000000-0000-0000-0000-000000000000"),
                                                                         new Guid("FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF"))};
                }

                // Create the number of packages needed by rounding up to the next power of 2
                int packageCount = 2;
                // n & (n - 1) clears the lowest set bit, so the result is 0 only for powers of
                // two; for example, 8 & 7 = 0. Any other value is doubled up from 2, so 3 becomes
                // 4.
                if((packageNumber & (packageNumber - 1)) == 0)
                {
                    // packageNumber is a power of 2!
                    packageCount = packageNumber;
                }
                else
                {
                    while(packageCount < packageNumber)
                    {
                        packageCount *= 2;
                    }
                }
                scope.RecordInformation("Number of packages to be built: {0}", packageCount);

                IList<PackageDefinition> packages = new List<PackageDefinition>(packageCount);

                // guidStringLength is the number of hex digits the highest index needs, and delta
                // divides 16^length evenly among the packages. Example: 4 packages give length 1
                // and delta 4, so the starts are 0, 4, 8 and C; 32 packages give length 2 (1F) and
                // delta 8.
                int guidStringLength = (packageCount - 1).ToString("X").Length;
                int delta = (int)(Math.Pow(16, guidStringLength) / packageCount);

                for(int i = 1; i <= packageCount; i++)
                {
                    int actStart = (i - 1) * delta;
                    int actEnd = actStart + delta - 1;

                    // Each value is left-padded with '0' to guidStringLength digits, then
                    // right-padded to 12 digits with '0' for starts and 'F' for ends. For example,
                    // start 4 becomes 400000000000 and end 7 becomes 7FFFFFFFFFFF.
                    string startString = actStart.ToString("X");
                    while(startString.Length < guidStringLength)
                    {
                        startString = "0" + startString;
                    }
                    while(startString.Length < 12)
                    {
                        startString += "0";
                    }

                    string endString = actEnd.ToString("X");
                    while(endString.Length < guidStringLength)
                    {
                        endString = "0" + endString;
                    }
                    while(endString.Length < 12)
                    {
                        endString += "F";
                    }

                    var start = string.Format("00000000-0000-0000-0000-{0}", startString);
                    var end = string.Format("00000000-0000-0000-0000-{0}", endString);
                    var fixedEnd = "FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF";
                    // Every other bound keeps the first four Guid groups at zero; only the last
                    // range's end is replaced by the all-F Guid.
                    Guid endOfPackage = (i == packageCount) ? new Guid(fixedEnd) : new Guid(end);
                    Guid startOfPackage = new Guid(start);
                    scope.RecordInformation("Package {0}: from '{1}' to '{2}'", i, startOfPackage, endOfPackage);

                    packages.Add(new PackageDefinition(startOfPackage, endOfPackage));
                }
                return packages;
            }
        }

        public PackageDefinition(Guid start, Guid end)
        {
            Start = start;
            End = end;
        }

        public Guid Start { get; set; }
        public Guid End { get; set; }
    }
}
