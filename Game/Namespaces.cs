// Namespaces that files import with `using` but that hold nothing those files need.
namespace RGBA { }
namespace CarsDataNamespace { }
namespace Lantevan.Glf { }
namespace Lantevan.Audio { }
namespace Lantevan.UI { }
