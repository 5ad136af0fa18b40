using System;
using System.Collections.Generic;
using Zalvovo.Ecs;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;

namespace Zalvovo.Engine.Sistemas
{
	/// <summary>
	/// Avança um frame da animação de cada entidade que tem um ControladorAnimacoes.
	/// </summary>
	public class SistemaAnimacao : EntitiesSystem
	{
		public SistemaAnimacao(int processOrder) : base(processOrder)
		{
		}

		protected override void UpdateEntities(ICollection<Entity> entities, Space space)
		{
			foreach (Entity entity in entities)
			{
				// Relies on each entity having a ControladorAnimacoes, the type declared in
				// BuildNeededComponentTypes.
				entity.Get<ControladorAnimacoes>().Update();
			}
		}

		protected override ICollection<Type> BuildNeededComponentTypes()
		{
			return new[] { typeof(ControladorAnimacoes) };
		}
	}
}
