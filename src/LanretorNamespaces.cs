// Imported by the modals; what they call from these is in the global namespace.
namespace Lanretor.Util { }
namespace Lanretor.Social { }
