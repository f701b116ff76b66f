// Temporary: ColorSchemeSettings and InstrumentFilterBox import the namespaces B and DrasaVo.BLL,
// which come with 001's files that other work is bringing into the build. Until they are there,
// they are declared empty here.
namespace B { }
namespace DrasaVo.BLL { }
