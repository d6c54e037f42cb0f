/*
 * Empty message type with no members, so it carries no data.
 */
namespace ObdaZo.Messages;

public class AdminMessage {
}
