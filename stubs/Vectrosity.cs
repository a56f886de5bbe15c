// Stand-in for the Vectrosity line-drawing library: GameUI only names its namespace.
namespace Vectrosity { }
