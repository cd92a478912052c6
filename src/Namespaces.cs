// The game's own namespaces that some files import; no class of this code belongs to them.
namespace Gaffer { }
namespace Club_Systems { }
namespace Assets.Scripts.FootballDataModel { }
