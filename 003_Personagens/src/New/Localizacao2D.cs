/*
 * Component holding an entity's 2D position, layer, Z value, hidden flag and facing direction.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Ecs;

namespace Zalvovo.TrafMinimal.New
{
	public class Localizacao2D : Component
	{
		public Vector2 Posicao { get; set; }
		
		public int Camada { get; set; }
		
		public int Z { get; set; }
		
		public bool Oculto { get; set; }
		
		public bool ViradoParaDireita { get; set; }
	}
}
