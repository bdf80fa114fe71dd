using UnityEngine;

/// <summary>
/// Values 0 to 6 name the texture meshes and eTM_MAX is the count, 7, so arrays sized by it cover
/// every slot.
/// </summary>
public enum TEXTURE_MESH
{
	// [0 ~ 6] Texture mesh
	eTM_START			= 0,
	// 얼굴
	eTM_FACE			= eTM_START,
	// 내의
	eTM_UNDERSHIRT		= 1,
	// 왼손
	eTM_Hand_L			= 2,
	// 오른손
	eTM_Hand_R			= 3,
	// 팀 유니폼 - 하의
	eTM_UNIFORM_PANTS	= 4,
	// 스파크
	eTM_SPIKE			= 5,
	// 팀 유니폼 - 상의
	eTM_UNIFORM_BODY	= 6,
	eTM_MAX				= 7,
};
