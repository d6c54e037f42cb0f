/*
 * Extra terminal state for a message; unset IDs stay Guid.Empty and state stays PosState.Unknown.
 */
using System;
using QuasaTo.Framework.Enums;

namespace ObdaZo.Messages {
    public class CloudTerminalAdditionalInfo {
        public Guid PaymentShiftId { get; set; } = Guid.Empty;
        public PosState PosState { get; set; } = PosState.Unknown;
        public Guid TripId { get; set; } = Guid.Empty;
    }
}
