/*
 * Defines the atlas components that AtlasManager loads and caches. BaseAtlas carries the
 * serialized Permanent flag that the manager's image and texture clear methods check, and each
 * subclass supplies Destroy. ImageAtlas turns its serialized SpriteInfo array into a
 * name-to-sprite dictionary and builds a normal and a gray material from a shared default
 * material, adding a separate alpha texture when the layout is SplitTwo. TextureAtlas keys its
 * serialized Sprite array by each sprite's own name. FontAtlas only holds a font and its name and
 * has nothing to release.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UnityEngine.UI.Extends{
	/// <summary>
	/// 基础类 处理共用的
	/// </summary>
	public abstract class BaseAtlas : MonoBehaviour
    {
        /// <summary>
        /// 是否常驻,永远不卸载
        /// </summary>
		[SerializeField]
		public bool Permanent=false;

		/// <summary>
		/// 销毁
		/// </summary>
		public abstract void Destroy();
	}

	[System.Serializable]
	public class FontAtlas : BaseAtlas{
		/// <summary>
		/// AtlasManager.GetFont loads this name as a fallback when a requested font fails to load.
		/// </summary>
		public const string DEFAULT_FONT="DefaultFont";

		/// <summary>
		/// font name
		/// </summary>
		[SerializeField]
		public string FontName;

		/// <summary>
		/// font
		/// </summary>
		[SerializeField]
		public Font font;

		/// <summary>
		/// Nothing to release; AtlasManager's font clear does not call this anyway.
		/// </summary>
		public override void Destroy(){
        }
	}

    /// <summary>
    /// UI图集结构
    /// </summary>
    public class ImageAtlas : BaseAtlas, ISerializationCallbackReceiver
    {
        #region 成员变量

        /// <summary>
        /// sprite数组
        /// </summary>
        [SerializeField]
		public  SpriteInfo[] spriteInfo;
        /// <summary>
        /// sprite数组 Texture
        /// </summary>
        [SerializeField]
		public  Texture2D alphaTexture;

		/// <summary>
		/// Decides whether CreateMaterial attaches alphaTexture; its integer value is passed to
		/// both materials through SetAtlasLayout.
		/// </summary>
		[HideInInspector]
		public AtlasLayout layout;
        /// <summary>
        /// Filled from spriteInfo by CreateMapping. It stays null before that and after Destroy,
        /// and GetSprite then returns null.
        /// </summary>
        private Dictionary<string, Sprite> spriteMap;


        /// <summary>
        /// 	当前图集的块材质
        /// </summary>
        /// <value>The material</value>
        public Material Material { get;private set; } 


        /// <summary>
        ///	当前图集的灰化材质 
        /// </summary>
        /// <value>The gray material.</value>
        public Material GrayMaterial{ get;private set;} 

        #endregion

        #region 序列化接口函数
        /// <summary>
        /// 序列化之前，在此函数中对要序列化的数据进行处理
        /// </summary>
        public virtual void OnBeforeSerialize()
        {
        }

        /// <summary>
        /// 序列化之后, 在此函数对序列化后的数据进行重构
        /// </summary>
        public virtual void OnAfterDeserialize()
        {
            // Rebuilds the lookup whenever Unity deserializes the component; AtlasManager also
            // calls CreateMapping explicitly after loading.
            CreateMapping();
        }

        #endregion

        /// <summary>
        /// 创建图集映射关系
        /// </summary>    
        public void CreateMapping()
        {
            // A missing or empty array sets the map to null rather than leaving old entries
            // behind.
            if (null == spriteInfo || 0 == spriteInfo.Length)
            {
                this.spriteMap = null;
                return;
            }

            //如果字典未创建，则根据图集中的数量生成字典
            if (null == this.spriteMap)
            {
                // An existing map is reused, not recreated, so entries whose names have left
                // spriteInfo stay in it.
                this.spriteMap = new Dictionary<string, Sprite>(spriteInfo.Length);
            }

            SpriteInfo itemSpr;
            for (int i = 0; i < spriteInfo.Length; i++)
            {
                itemSpr = spriteInfo[i];
                if (null == itemSpr)
                {
                    continue;
                }
                // Keys are the stored SpriteName values, not Sprite.name. For duplicate names the
                // later entry wins: entries named "btn" at indices 2 and 5 leave index 5's sprite
                // in the map.
                this.spriteMap[itemSpr.SpriteName] = itemSpr.spriteObj;
            }
        }

        /// <summary>
        /// 创建图集的材质
        /// </summary>
        public void CreateMaterial()
        {
            //为容器的代理创建material
			this.Material = new Material(UIGraphicExtension.s_defaultMaterial);

			//拆分两张图集
			if (this.layout == AtlasLayout.SplitTwo)
			{
				// Only the SplitTwo layout sets _AlphaTex; other layouts leave that property
				// unset.
				this.Material.SetTexture ("_AlphaTex", this.alphaTexture);
			}

			this.Material.SetAtlasLayout ((int)this.layout);

			//用于后序替换灰化材质
			this.GrayMaterial = new Material(UIGraphicExtension.s_defaultMaterial);
			// The gray material differs from the normal one only by SetGray(true). Both are new
			// instances, so each call replaces the previous pair.
			this.GrayMaterial.SetGray (true); 

			//拆分两张图集
			if (this.layout == AtlasLayout.SplitTwo)
			{
				this.GrayMaterial.SetTexture ("_AlphaTex", this.alphaTexture);
			}

			this.GrayMaterial.SetAtlasLayout ((int)this.layout);
        }


        /// <summary>
        /// 根据图片名字取得假底板
        /// </summary>
        public Sprite GetSprite(string strSpriteName)
        {
            //如果字典未创建或没有项，则直接返回null
            if (null == this.spriteMap || 0 == this.spriteMap.Count)
            {
                return null;
            }

            Sprite sprite;
            // Looks up by the extension-stripped SpriteName held in SpriteInfo.
            if (this.spriteMap.TryGetValue(strSpriteName, out sprite))
            {
                return sprite;
            }
            return null;
        }

        /// <summary>
        /// 根据索引得到Rect
        /// </summary>
        public Rect GetSpriteRect(int iIndex)
        {
            // Negative or out-of-range indices, a missing array and a null sprite all yield
            // Rect.zero instead of throwing.
            if (iIndex < 0 || spriteInfo == null || spriteInfo.Length <= iIndex || spriteInfo[iIndex].spriteObj == null)
                return Rect.zero;
            else
                return spriteInfo[iIndex].spriteObj.rect;
        }

        public Texture GetSpriteTexture(int iIndex)
        {
            // Same guards as GetSpriteRect, falling back to Unity's shared blackTexture instead of
            // null.
            if (iIndex < 0 || spriteInfo == null || spriteInfo.Length <= iIndex || spriteInfo[iIndex].spriteObj == null)
                return Texture2D.blackTexture;
            else
                return spriteInfo[iIndex].spriteObj.texture;
        }

		/// <summary>
		/// Releases only the lookup; sprites, textures and the materials from CreateMaterial stay
		/// as they are, and a later CreateMapping rebuilds the map.
		/// </summary>
		public override void Destroy () {
			if (null != spriteMap) {
				spriteMap.Clear();
				spriteMap = null;
			}
		}
	}

    #region SpriteInfo
    /// <summary>
    /// Class : SpriteInfo
    /// 描    述：底板信息, Png 资源名称
    /// </summary>
    [System.Serializable]
    public class SpriteInfo
    {
        /// <summary>
        /// 底板图片对象
        /// </summary>
        [SerializeField]
		public Sprite spriteObj;
        /// <summary>
        /// PNG 资源名称, 为了修正Png名称和底板名称不一致的问题(EditMode模式下底板名称会发生变更)
        /// </summary>
        [SerializeField]
		public string SpriteName = string.Empty;

		/// <summary>
		/// 设置TS
		/// </summary>
		public void SetSpriteInfo(Sprite sprite)
		{
			// SpriteName becomes the sprite name with everything from the last dot removed:
			// "icon.png" gives "icon" and "a.b.png" gives "a.b". A name without a dot is kept
			// whole and a warning is logged.
			spriteObj = sprite;
			if (spriteObj != null) {
				SpriteName = spriteObj.name;
				int index = SpriteName.LastIndexOf(".");
				if (index < 0) {
					Debug.LogWarning("SpriteName  not has format!:" + SpriteName);
				}
				else {
					SpriteName = SpriteName.Remove(index);
				}
			}
			else {
				// A null sprite resets the name to empty.
				SpriteName = string.Empty;
			}
		}
    }
    #endregion

    public class TextureAtlas : BaseAtlas
    {
		/// <summary>
		/// Null until OnAfterDeserialize runs and again after Destroy; both GetNames and GetSprite
		/// check for that.
		/// </summary>
		private Dictionary<string, Sprite> spriteMap;

		[SerializeField]
		public Sprite[] spriteInfos;

		/// <summary>
		/// Returns the map's keys in the dictionary's enumeration order, or an empty array when no
		/// map exists.
		/// </summary>
		public string[] GetNames(){
			if (null != spriteMap){
				List<string> ls = new List<string>(spriteMap.Keys);
				return ls.ToArray();
			}
			return new string[0];
		}

		public Texture texture {
			get;
			private set;
		}

		/// <summary>
        /// 根据图片名字取得假底板
        /// </summary>
        public Sprite GetSprite(string spriteName)
        {
            //如果字典未创建或没有项，则直接返回null
            if (null == this.spriteMap || 0 == this.spriteMap.Count)
            {
                return null;
            }

            Sprite sprite;
            if (this.spriteMap.TryGetValue(spriteName, out sprite))
            {
                return sprite;
            }
            return null;
        }

		/// <summary>
		/// Returns a new dictionary on each call, so a rebuild drops names that are no longer
		/// present; null or empty input yields null. Keys are Sprite.name unchanged, and the later
		/// of two same-named sprites wins.
		/// </summary>
		private Dictionary<string, Sprite> CreateMapping(Sprite[] sprites)
        {
            if (null == sprites || 0 == sprites.Length)
            {
                return null;
            }

            //根据图集中的数量生成字典
            Dictionary<string, Sprite> spriteMap = new Dictionary<string, Sprite>(sprites.Length);

            Sprite item;
            for (int i = 0; i < sprites.Length; i++)
            {
                item = sprites[i];
                if (null == item)
                {
                    continue;
                }
                spriteMap[item.name] = item;
            }
            return spriteMap;
        }

		/// <summary>
		/// This class does not implement ISerializationCallbackReceiver, so Unity never calls this
		/// method itself; AtlasManager calls it after each load.
		/// </summary>
		public void OnAfterDeserialize()
        {
			spriteMap = CreateMapping(this.spriteInfos);
        }

		/// <summary>
		/// Drops only the lookup; after this GetSprite returns null and GetNames returns an empty
		/// array until OnAfterDeserialize runs again.
		/// </summary>
		public override void Destroy () {
			if (null != spriteMap) {
				spriteMap.Clear();
				spriteMap = null;
			}
		}
    }

}
