/*
 * Parses fixed fares from text into a dictionary keyed by pickup and dropoff names, compared
 * case-insensitively, and answers lookups against it. The first line is a header: "Required" sets
 * IsRequired, and "Format:Table" selects a grid layout. Otherwise each later line reads
 * pickup,dropoff,price. Prices that fail to parse are skipped, and any exception is logged,
 * leaving the entries read so far.
 */
using System.Globalization;

namespace TaxiTabletUniversal.Core;

public class FixedPriceMatrix
{
    private readonly Dictionary<(string, string), decimal> _FixedPrices = new Dictionary<(string, string), decimal>(new CaseInsensitiveEqualityComparer());

    public bool IsRequired { get; private set; }

    /// <summary>
    /// Becomes true once any price has been parsed.
    /// </summary>
    public bool IsActive => _FixedPrices.Any();

    /// <summary>
    /// Rebuilt on every access, and Distinct here is case-sensitive, so "a" and "A" can both appear
    /// when they are paired with different dropoffs.
    /// </summary>
    public List<string> Pickups => _FixedPrices.Keys.Select(((string, string) x) => x.Item1).Distinct().ToList();

    public List<string> Dropoffs => _FixedPrices.Keys.Select(((string, string) x) => x.Item2).Distinct().ToList();

    public FixedPriceMatrix()
    {
    }

    public FixedPriceMatrix(string fixedPriceFile)
    {
        try
        {
            // Blank lines are dropped, so they neither count toward the two-line minimum nor shift
            // row positions.
            string[] array = fixedPriceFile.Split(new string[3] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (array.Length < 2)
            {
                return;
            }
            if (array[0].Contains("Required", StringComparison.InvariantCultureIgnoreCase))
            {
                IsRequired = true;
            }
            // Spaces are removed first, so a header reading "Format: Table" also matches.
            if (array[0].Replace(" ", "").Contains("Format:Table", StringComparison.InvariantCultureIgnoreCase))
            {
                string[] array2 = array[1].Split(',');
                for (int i = 2; i < array.Length; i++)
                {
                    string[] array3 = array[i].Split(',');
                    string item = array3[0].Trim();
                    for (int j = 1; j < array2.Length; j++)
                    {
                        // A row shorter than the header throws here; the exception is caught and
                        // logged, and parsing stops at that row.
                        if (decimal.TryParse(array3[j], NumberStyles.Number, CultureInfo.InvariantCulture, out var result))
                        {
                            string item2 = array2[j].Trim();
                            // A repeated pair, ignoring case, overwrites the earlier price.
                            _FixedPrices[(item, item2)] = result;
                        }
                    }
                }
                return;
            }
            for (int k = 1; k < array.Length; k++)
            {
                string[] array4 = array[k].Split(',');
                // A line with fewer than three fields throws, which ends parsing through the
                // catch.
                if (decimal.TryParse(array4[2], NumberStyles.Number, CultureInfo.InvariantCulture, out var result2))
                {
                    _FixedPrices[(array4[0].Trim(), array4[1].Trim())] = result2;
                }
            }
        }
        catch (Exception exception)
        {
            Logger.LogException("FixedPriceMatrix", "Error on parsing fixed price matrix data", exception);
        }
    }

    public bool TryGetFixedPrice(string pickup, string dropoff, out decimal fixedPrice)
    {
        // The lookup ignores case but does not trim, unlike the stored keys.
        return _FixedPrices.TryGetValue((pickup, dropoff), out fixedPrice);
    }

    private class CaseInsensitiveEqualityComparer : IEqualityComparer<(string, string)>
    {
        public bool Equals((string, string) lhs, (string, string) rhs)
        {
            return StringComparer.InvariantCultureIgnoreCase.Equals(lhs.Item1, rhs.Item1) && StringComparer.InvariantCultureIgnoreCase.Equals(lhs.Item2, rhs.Item2);
        }

        public int GetHashCode((string, string) tuple)
        {
            // XOR keeps the hash equal for pairs that match ignoring case; swapped pairs also hash
            // alike but fail Equals.
            return StringComparer.InvariantCultureIgnoreCase.GetHashCode(tuple.Item1) ^ StringComparer.InvariantCultureIgnoreCase.GetHashCode(tuple.Item2);
        }
    }
}
