// Namespaces named by using lines (GameLogic, SlotManager) that hold no types.
namespace MyData { }
namespace apiclient.wwws { }
