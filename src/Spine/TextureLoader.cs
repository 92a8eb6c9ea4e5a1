/*
 * Loads an atlas page's texture from a path and unloads it later.
 */
using System;

namespace Spine {
	public interface TextureLoader {
		void Load (AtlasPage page, string path);
		void Unload (Object texture);
	}
}
