/*
 * Pairs a card name with a HeaderFunction and offers static helpers that add, remove and list
 * cards in a list the caller owns, matching cards only by name.
 */
using System.Collections.Generic;
using System.Linq;

namespace EVRALIX.EFDC
{
    public class InputCard
    {
        private string _name;
        private HeaderFunction _function;
        public string Name { get => _name; set => _name = value; }
        public HeaderFunction Function { get => _function; set => _function = value; }

        public InputCard(string name, HeaderFunction function)
        {
            Name = name;
            Function = function;
        }

        public static void AddCard(List<InputCard> cards, string name, HeaderFunction function)
        {
            cards.Add(new InputCard(name, function));
        }

        public static void RemoveCard(List<InputCard> cards, string name)
        {
            // Removes every card with this exact, case-sensitive name, so duplicates all go, and
            // no match leaves the list unchanged.
            cards.RemoveAll(c => c.Name == name);
        }

        public static string ListCards(List<InputCard> cards)
        {
            // An empty list yields an empty string.
            return string.Join(", ", cards.Select(x => x.Name).ToArray());
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
