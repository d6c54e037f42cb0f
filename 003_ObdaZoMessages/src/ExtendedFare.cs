/*
 * Groups itemised charges into four separate lists, each starting empty rather than null.
 */
using System.Collections.Generic;

namespace ObdaZo.Messages {

    public class ExtendedFare {
        public List<ItemisedMessage> Tolls { get; set; } = [];
        public List<ItemisedMessage> Levies { get; set; } = [];
        public List<ItemisedMessage> Extras { get; set; } = [];
        public List<ItemisedMessage> Other { get; set; } = [];
    }

}
