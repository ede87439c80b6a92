/*
 * Builds the ordered list of input cards for a model's input file, pairing each card number with
 * the static header routine for that card. Each call to InputCards creates a new list and
 * registers every card through InputCard.AddCard with a HeaderFunction delegate to its CardHeader_
 * method; the method is referenced here, not run. Two inputs change which cards are included: the
 * input format removes two cards for EEMS85, and the model's grid flag adds three. A last pass
 * strips the method-name prefix from every card's Name before the list is returned. The only
 * working state is that local list, so separate calls get separate lists.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX.EFDC
{
    public partial class MasterCards
    {
        /// <summary>
        /// The model is read only for IsEFDC_GVC, so it must not be null. A null model throws
        /// NullReferenceException at the grid check, after 29 cards (EEMS85) or 30 cards (other
        /// formats) are registered, and the partial list is lost with the exception. fileFormat
        /// defaults to EEMS10 and is only compared with EEMS85, so every other format value yields
        /// the same card set as EEMS10.
        /// </summary>
        public static List<InputCard> InputCards(Model model,Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // A new list is made on each call and handed straight to the caller, so changes a
            // caller makes to the list do not reach other callers.
            var cards = new List<InputCard>();
            // Each registration passes the nameof of its header method, a compile-time string such
            // as "CardHeader_C1". Renaming a method therefore renames its card, and a misspelled
            // method fails to compile rather than producing a wrong card. The method is wrapped in
            // a HeaderFunction delegate without being invoked, so header routines run only when
            // something later calls the stored delegate.
            InputCard.AddCard(cards, nameof(CardHeader_C1), new HeaderFunction(CardHeader_C1));
            InputCard.AddCard(cards, nameof(CardHeader_C1A), new HeaderFunction(CardHeader_C1A));
            InputCard.AddCard(cards, nameof(CardHeader_C2), new HeaderFunction(CardHeader_C2));
            InputCard.AddCard(cards, nameof(CardHeader_C2A), new HeaderFunction(CardHeader_C2A));
            // Registrations follow card-number order, with lettered cards placed right after their
            // base number (C1, C1A, C2, C2A, C3). A new card should be inserted at its own number
            // to keep that sequence.
            InputCard.AddCard(cards, nameof(CardHeader_C3), new HeaderFunction(CardHeader_C3));
            InputCard.AddCard(cards, nameof(CardHeader_C4), new HeaderFunction(CardHeader_C4));
            InputCard.AddCard(cards, nameof(CardHeader_C5), new HeaderFunction(CardHeader_C5));
            InputCard.AddCard(cards, nameof(CardHeader_C6), new HeaderFunction(CardHeader_C6));
            InputCard.AddCard(cards, nameof(CardHeader_C7), new HeaderFunction(CardHeader_C7));
            InputCard.AddCard(cards, nameof(CardHeader_C8), new HeaderFunction(CardHeader_C8));
            InputCard.AddCard(cards, nameof(CardHeader_C9), new HeaderFunction(CardHeader_C9));
            InputCard.AddCard(cards, nameof(CardHeader_C9A), new HeaderFunction(CardHeader_C9A));
            InputCard.AddCard(cards, nameof(CardHeader_C10), new HeaderFunction(CardHeader_C10));
            InputCard.AddCard(cards, nameof(CardHeader_C11), new HeaderFunction(CardHeader_C11));
            InputCard.AddCard(cards, nameof(CardHeader_C11A), new HeaderFunction(CardHeader_C11A));
            InputCard.AddCard(cards, nameof(CardHeader_C11B), new HeaderFunction(CardHeader_C11B));
            InputCard.AddCard(cards, nameof(CardHeader_C12), new HeaderFunction(CardHeader_C12));
            InputCard.AddCard(cards, nameof(CardHeader_C12A), new HeaderFunction(CardHeader_C12A));
            InputCard.AddCard(cards, nameof(CardHeader_C13), new HeaderFunction(CardHeader_C13));
            InputCard.AddCard(cards, nameof(CardHeader_C14), new HeaderFunction(CardHeader_C14));
            InputCard.AddCard(cards, nameof(CardHeader_C14A), new HeaderFunction(CardHeader_C14A));
            InputCard.AddCard(cards, nameof(CardHeader_C14B), new HeaderFunction(CardHeader_C14B));
            // C14C is skipped only for EEMS85. Every other format, including the EEMS10 default,
            // gets it between C14B and C15.
            if (fileFormat != Constants.InputFormat.EEMS85)
            {
                InputCard.AddCard(cards, nameof(CardHeader_C14C), new HeaderFunction(CardHeader_C14C));
            }
            // C15 through C21 are registered for every format and grid setting. C21 is the last
            // card before the group that depends on the grid flag.
            InputCard.AddCard(cards, nameof(CardHeader_C15), new HeaderFunction(CardHeader_C15));
            InputCard.AddCard(cards, nameof(CardHeader_C16), new HeaderFunction(CardHeader_C16));
            InputCard.AddCard(cards, nameof(CardHeader_C17), new HeaderFunction(CardHeader_C17));
            InputCard.AddCard(cards, nameof(CardHeader_C18), new HeaderFunction(CardHeader_C18));
            InputCard.AddCard(cards, nameof(CardHeader_C19), new HeaderFunction(CardHeader_C19));
            InputCard.AddCard(cards, nameof(CardHeader_C20), new HeaderFunction(CardHeader_C20));
            InputCard.AddCard(cards, nameof(CardHeader_C21), new HeaderFunction(CardHeader_C21));
            // C21A, C21B and C21C are added together only when the model's IsEFDC_GVC flag is set;
            // otherwise C21 is followed directly by C22.
            if (model.IsEFDC_GVC)
            {
                InputCard.AddCard(cards, nameof(CardHeader_C21A), new HeaderFunction(CardHeader_C21A));
                InputCard.AddCard(cards, nameof(CardHeader_C21B), new HeaderFunction(CardHeader_C21B));
                InputCard.AddCard(cards, nameof(CardHeader_C21C), new HeaderFunction(CardHeader_C21C));
            }
            // C22 through C46D form an unconditional run of 46 registrations. Lettered cards such
            // as C43A to C43E and C45A to C45E sit between their base card and the next number.
            InputCard.AddCard(cards, nameof(CardHeader_C22), new HeaderFunction(CardHeader_C22));
            InputCard.AddCard(cards, nameof(CardHeader_C23), new HeaderFunction(CardHeader_C23));
            InputCard.AddCard(cards, nameof(CardHeader_C24), new HeaderFunction(CardHeader_C24));
            InputCard.AddCard(cards, nameof(CardHeader_C25), new HeaderFunction(CardHeader_C25));
            InputCard.AddCard(cards, nameof(CardHeader_C26), new HeaderFunction(CardHeader_C26));
            InputCard.AddCard(cards, nameof(CardHeader_C27), new HeaderFunction(CardHeader_C27));
            InputCard.AddCard(cards, nameof(CardHeader_C28), new HeaderFunction(CardHeader_C28));
            InputCard.AddCard(cards, nameof(CardHeader_C29), new HeaderFunction(CardHeader_C29));
            InputCard.AddCard(cards, nameof(CardHeader_C30), new HeaderFunction(CardHeader_C30));
            InputCard.AddCard(cards, nameof(CardHeader_C31), new HeaderFunction(CardHeader_C31));
            InputCard.AddCard(cards, nameof(CardHeader_C32), new HeaderFunction(CardHeader_C32));
            InputCard.AddCard(cards, nameof(CardHeader_C32A), new HeaderFunction(CardHeader_C32A));
            InputCard.AddCard(cards, nameof(CardHeader_C32B), new HeaderFunction(CardHeader_C32B));
            InputCard.AddCard(cards, nameof(CardHeader_C33), new HeaderFunction(CardHeader_C33));
            InputCard.AddCard(cards, nameof(CardHeader_C33A), new HeaderFunction(CardHeader_C33A));
            InputCard.AddCard(cards, nameof(CardHeader_C34), new HeaderFunction(CardHeader_C34));
            InputCard.AddCard(cards, nameof(CardHeader_C35), new HeaderFunction(CardHeader_C35));
            InputCard.AddCard(cards, nameof(CardHeader_C36), new HeaderFunction(CardHeader_C36));
            InputCard.AddCard(cards, nameof(CardHeader_C36A), new HeaderFunction(CardHeader_C36A));
            InputCard.AddCard(cards, nameof(CardHeader_C36B), new HeaderFunction(CardHeader_C36B));
            InputCard.AddCard(cards, nameof(CardHeader_C37), new HeaderFunction(CardHeader_C37));
            InputCard.AddCard(cards, nameof(CardHeader_C38), new HeaderFunction(CardHeader_C38));
            InputCard.AddCard(cards, nameof(CardHeader_C39), new HeaderFunction(CardHeader_C39));
            InputCard.AddCard(cards, nameof(CardHeader_C40), new HeaderFunction(CardHeader_C40));
            InputCard.AddCard(cards, nameof(CardHeader_C41), new HeaderFunction(CardHeader_C41));
            InputCard.AddCard(cards, nameof(CardHeader_C42), new HeaderFunction(CardHeader_C42));
            InputCard.AddCard(cards, nameof(CardHeader_C42A), new HeaderFunction(CardHeader_C42A));
            InputCard.AddCard(cards, nameof(CardHeader_C43), new HeaderFunction(CardHeader_C43));
            InputCard.AddCard(cards, nameof(CardHeader_C43A), new HeaderFunction(CardHeader_C43A));
            InputCard.AddCard(cards, nameof(CardHeader_C43B), new HeaderFunction(CardHeader_C43B));
            InputCard.AddCard(cards, nameof(CardHeader_C43C), new HeaderFunction(CardHeader_C43C));
            InputCard.AddCard(cards, nameof(CardHeader_C43D), new HeaderFunction(CardHeader_C43D));
            InputCard.AddCard(cards, nameof(CardHeader_C43E), new HeaderFunction(CardHeader_C43E));
            InputCard.AddCard(cards, nameof(CardHeader_C44), new HeaderFunction(CardHeader_C44));
            InputCard.AddCard(cards, nameof(CardHeader_C44A), new HeaderFunction(CardHeader_C44A));
            InputCard.AddCard(cards, nameof(CardHeader_C45), new HeaderFunction(CardHeader_C45));
            InputCard.AddCard(cards, nameof(CardHeader_C45A), new HeaderFunction(CardHeader_C45A));
            InputCard.AddCard(cards, nameof(CardHeader_C45B), new HeaderFunction(CardHeader_C45B));
            InputCard.AddCard(cards, nameof(CardHeader_C45C), new HeaderFunction(CardHeader_C45C));
            InputCard.AddCard(cards, nameof(CardHeader_C45D), new HeaderFunction(CardHeader_C45D));
            InputCard.AddCard(cards, nameof(CardHeader_C45E), new HeaderFunction(CardHeader_C45E));
            InputCard.AddCard(cards, nameof(CardHeader_C46), new HeaderFunction(CardHeader_C46));
            InputCard.AddCard(cards, nameof(CardHeader_C46A), new HeaderFunction(CardHeader_C46A));
            InputCard.AddCard(cards, nameof(CardHeader_C46B), new HeaderFunction(CardHeader_C46B));
            InputCard.AddCard(cards, nameof(CardHeader_C46C), new HeaderFunction(CardHeader_C46C));
            InputCard.AddCard(cards, nameof(CardHeader_C46D), new HeaderFunction(CardHeader_C46D));
            // C46E uses the same test as C14C, so EEMS85 lists lack both cards and all other
            // formats include both. Another format-specific card would need its own such test at
            // its position in the sequence.
            if (fileFormat != Constants.InputFormat.EEMS85)
            {
                InputCard.AddCard(cards, nameof(CardHeader_C46E), new HeaderFunction(CardHeader_C46E));
            }
            // C47 through C91B are 51 registrations made for every format and grid setting, ending
            // the list.
            InputCard.AddCard(cards, nameof(CardHeader_C47), new HeaderFunction(CardHeader_C47));
            InputCard.AddCard(cards, nameof(CardHeader_C48), new HeaderFunction(CardHeader_C48));
            InputCard.AddCard(cards, nameof(CardHeader_C49), new HeaderFunction(CardHeader_C49));
            InputCard.AddCard(cards, nameof(CardHeader_C50), new HeaderFunction(CardHeader_C50));
            InputCard.AddCard(cards, nameof(CardHeader_C51), new HeaderFunction(CardHeader_C51));
            InputCard.AddCard(cards, nameof(CardHeader_C52), new HeaderFunction(CardHeader_C52));
            InputCard.AddCard(cards, nameof(CardHeader_C53), new HeaderFunction(CardHeader_C53));
            InputCard.AddCard(cards, nameof(CardHeader_C54), new HeaderFunction(CardHeader_C54));
            InputCard.AddCard(cards, nameof(CardHeader_C55), new HeaderFunction(CardHeader_C55));
            InputCard.AddCard(cards, nameof(CardHeader_C56), new HeaderFunction(CardHeader_C56));
            InputCard.AddCard(cards, nameof(CardHeader_C57), new HeaderFunction(CardHeader_C57));
            InputCard.AddCard(cards, nameof(CardHeader_C58), new HeaderFunction(CardHeader_C58));
            InputCard.AddCard(cards, nameof(CardHeader_C59), new HeaderFunction(CardHeader_C59));
            InputCard.AddCard(cards, nameof(CardHeader_C60), new HeaderFunction(CardHeader_C60));
            InputCard.AddCard(cards, nameof(CardHeader_C61), new HeaderFunction(CardHeader_C61));
            InputCard.AddCard(cards, nameof(CardHeader_C62), new HeaderFunction(CardHeader_C62));
            InputCard.AddCard(cards, nameof(CardHeader_C63), new HeaderFunction(CardHeader_C63));
            InputCard.AddCard(cards, nameof(CardHeader_C64), new HeaderFunction(CardHeader_C64));
            InputCard.AddCard(cards, nameof(CardHeader_C65), new HeaderFunction(CardHeader_C65));
            InputCard.AddCard(cards, nameof(CardHeader_C66), new HeaderFunction(CardHeader_C66));
            InputCard.AddCard(cards, nameof(CardHeader_C66A), new HeaderFunction(CardHeader_C66A));
            InputCard.AddCard(cards, nameof(CardHeader_C66B), new HeaderFunction(CardHeader_C66B));
            InputCard.AddCard(cards, nameof(CardHeader_C67), new HeaderFunction(CardHeader_C67));
            InputCard.AddCard(cards, nameof(CardHeader_C68), new HeaderFunction(CardHeader_C68));
            InputCard.AddCard(cards, nameof(CardHeader_C69), new HeaderFunction(CardHeader_C69));
            InputCard.AddCard(cards, nameof(CardHeader_C70), new HeaderFunction(CardHeader_C70));
            InputCard.AddCard(cards, nameof(CardHeader_C71), new HeaderFunction(CardHeader_C71));
            InputCard.AddCard(cards, nameof(CardHeader_C71A), new HeaderFunction(CardHeader_C71A));
            InputCard.AddCard(cards, nameof(CardHeader_C71B), new HeaderFunction(CardHeader_C71B));
            InputCard.AddCard(cards, nameof(CardHeader_C72), new HeaderFunction(CardHeader_C72));
            InputCard.AddCard(cards, nameof(CardHeader_C73), new HeaderFunction(CardHeader_C73));
            InputCard.AddCard(cards, nameof(CardHeader_C74), new HeaderFunction(CardHeader_C74));
            InputCard.AddCard(cards, nameof(CardHeader_C75), new HeaderFunction(CardHeader_C75));
            InputCard.AddCard(cards, nameof(CardHeader_C76), new HeaderFunction(CardHeader_C76));
            InputCard.AddCard(cards, nameof(CardHeader_C77), new HeaderFunction(CardHeader_C77));
            InputCard.AddCard(cards, nameof(CardHeader_C78), new HeaderFunction(CardHeader_C78));
            InputCard.AddCard(cards, nameof(CardHeader_C79), new HeaderFunction(CardHeader_C79));
            InputCard.AddCard(cards, nameof(CardHeader_C80), new HeaderFunction(CardHeader_C80));
            InputCard.AddCard(cards, nameof(CardHeader_C81), new HeaderFunction(CardHeader_C81));
            InputCard.AddCard(cards, nameof(CardHeader_C82), new HeaderFunction(CardHeader_C82));
            InputCard.AddCard(cards, nameof(CardHeader_C83), new HeaderFunction(CardHeader_C83));
            InputCard.AddCard(cards, nameof(CardHeader_C84), new HeaderFunction(CardHeader_C84));
            InputCard.AddCard(cards, nameof(CardHeader_C85), new HeaderFunction(CardHeader_C85));
            InputCard.AddCard(cards, nameof(CardHeader_C86), new HeaderFunction(CardHeader_C86));
            InputCard.AddCard(cards, nameof(CardHeader_C87), new HeaderFunction(CardHeader_C87));
            InputCard.AddCard(cards, nameof(CardHeader_C88), new HeaderFunction(CardHeader_C88));
            InputCard.AddCard(cards, nameof(CardHeader_C89), new HeaderFunction(CardHeader_C89));
            InputCard.AddCard(cards, nameof(CardHeader_C90), new HeaderFunction(CardHeader_C90));
            InputCard.AddCard(cards, nameof(CardHeader_C91), new HeaderFunction(CardHeader_C91));
            InputCard.AddCard(cards, nameof(CardHeader_C91A), new HeaderFunction(CardHeader_C91A));
            // Worked count: 126 cards are unconditional. The EEMS10 default gives 128 without the
            // grid flag and 131 with it; EEMS85 gives 126 without the flag and 129 with it.
            InputCard.AddCard(cards, nameof(CardHeader_C91B), new HeaderFunction(CardHeader_C91B));
            // No other card is conditional, so the length of the list depends only on the two
            // format checks and the grid flag.
            // Cards go by their card number ("C9A"), the token the reader and the writer use.
            cards.ForEach(c => c.Name = c.Name.Replace("CardHeader_", ""));
            // The prefix pass runs only after every conditional card is added, so all returned
            // cards are renamed the same way. Replace removes every occurrence of "CardHeader_",
            // not only a leading one; a card registered as "CardHeader_C43E" is returned as
            // "C43E".
            return cards;
        }
    }
}
