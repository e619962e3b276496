// Imported by the modals; the shared helpers they call are in the global namespace.
namespace Lanretor.Util { }
