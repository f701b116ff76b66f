// Temporary: ColorSchemeSettings imports the namespace B, which comes with 001's B.A that other work
// is bringing into the build. Until it is there, it is declared empty here.
namespace B { }
