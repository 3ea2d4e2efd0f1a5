/*
 * Finds which field names hold a part's name and which hold its part number, then pairs them. Do
 * calls Find once with the subclass's NamePatterns and once with its PartNumberPatterns. Find
 * turns each wildcard pattern into an anchored, case-insensitive regex and tags each matching
 * input, through TryRecognize, with the first digit run it contains. Do then pairs the two groups
 * by tag and by position into Item objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Melnotro.SupplyChain.Views.Detectors
{
    public abstract class PartChoiceFieldsDetectorBase
    {
        private static readonly string AnyPattern = ".*";
        private static readonly string NumberPattern = @"\d*";

        private static readonly string AnyToken = "{A}";
        private static readonly string NumberToken = "{N}";

        /// <summary>
        /// This regex is applied to the whole matched text, so the tag comes from the first digit
        /// run anywhere in it; "2 Mfr 1" gets "2".
        /// </summary>
        private static readonly Regex numberRegex = new Regex(@"\d+");

        protected abstract string[] NamePatterns { get; }
        protected abstract string[] PartNumberPatterns { get; }

        public ILookup<string, Item> Do(IEnumerable<string> parameters)
        {
            // The sequence is materialized once because both Find calls read it.
            parameters = parameters as IList<string> ?? parameters.ToList();

            ILookup<string, string> names = Find(parameters, NamePatterns);
            ILookup<string, string> numbers = Find(parameters, PartNumberPatterns);

            List<Tuple<string, Item>> pairs = new List<Tuple<string, Item>>();

            // A tag found on only one side still produces items. Names without digits share the
            // tag "".
            foreach (string num in names.Select(m => m.Key).Union(numbers.Select(mpn => mpn.Key)).ToList())
            {
                List<string> mans = names[num].ToList();
                List<string> mpns = numbers[num].ToList();
                // Entries are paired by position under each tag, and the shorter side is padded
                // with null. For tag "1", names ["Manufacturer 1"] and numbers ["MPN 1", "Part
                // Number 1"] give (Manufacturer 1, MPN 1) and (null, Part Number 1).
                for (int i = 0; i < mans.Count || i < mpns.Count; i++)
                {
                    Item item = new Item(i < mans.Count ? mans[i] : null, i < mpns.Count ? mpns[i] : null);
                    pairs.Add(Tuple.Create(num, item));
                }
            }

            return pairs.ToLookup(i => i.Item1, i => i.Item2);
        }

        private ILookup<string, string> Find(IEnumerable<string> sources, IEnumerable<string> userPatterns)
        {
            IList<string> sourceList = sources as IList<string> ?? sources.ToList();

            // identity = number + value
            // we need this to eliminate similar results
            //  - "Manufacturer 5", "Nxp"
            //  - "Manufacturer_Name1", "Nxp"
            List<Tuple<string, string>> pairs = new List<Tuple<string, string>>();
            // Matches are stored in pattern order and then input order, and ToLookup keeps that
            // order, so the order of a subclass's pattern array decides the pairing.
            foreach (string pattern in userPatterns)
            {
                // {A} becomes .*, {N} becomes an optional \d*, and each space becomes \s*, so
                // "Mfr1" and "Mfr 1" both match "Mfr {N}". Other characters are not escaped and
                // keep their regex meaning.
                string resultingPattern = "^" + pattern.Replace(AnyToken, AnyPattern).Replace(NumberToken, NumberPattern).Replace(" ", @"\s*") + "$";
                Regex regex = new Regex(resultingPattern, RegexOptions.IgnoreCase);

                foreach (string arg in sourceList)
                {
                    string number;
                    if (TryRecognize(arg, regex, out number))
                    {
                        // The check ignores case and spans all patterns, so the first pattern to
                        // match an input claims it.
                        if (pairs.Exists(i => string.Equals(i.Item1, number, StringComparison.OrdinalIgnoreCase)
                            && string.Equals(i.Item2, arg, StringComparison.OrdinalIgnoreCase)))
                        {
                            continue;
                        }

                        pairs.Add(Tuple.Create(number, arg));
                    }
                }
            }

            return pairs.ToLookup(t => t.Item1, t => t.Item2);
        }

        private bool TryRecognize(string str, Regex pattern, out string number)
        {
            number = "";
            Match match = pattern.Match(str);
            if (!match.Success) { return false; }
            Match matchNumber = numberRegex.Match(match.Value);
            // A match that contains no digits still succeeds, with the tag "".
            number = matchNumber.Success ? matchNumber.Value : "";
            return true;
        }


        /// <summary>
        /// Either property is null when its tag had fewer entries on that side.
        /// </summary>
        public class Item
        {
            public Item(string manufacturer, string mpn)
            {
                Name = manufacturer;
                PartNumber = mpn;
            }

            public string Name { get; }
            public string PartNumber { get; }
        }
    }
}
