// Stand-in for the game server: SceneMain.cs (shared with the game for PROTOCAL_TYPE) opens
// "using UnityEngine;" without using any of its types; this empty namespace lets it compile here.
namespace UnityEngine
{
}
