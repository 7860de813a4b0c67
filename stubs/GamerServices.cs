// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices (the phone's Xbox LIVE services),
// which MonoGame lacks. Enemy.cs and GameStateManagementGame.cs import the namespace but call
// nothing in it, so it is left empty.
namespace Microsoft.Xna.Framework.GamerServices
{
}
