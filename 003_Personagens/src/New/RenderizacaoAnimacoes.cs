/*
 * An entity system for entities that carry both a Localizacao2D and a ControladorAnimacoes, as
 * BuildNeededComponentTypes declares. Initialize caches the 2D renderer and the
 * CentralRenderizacao system. DrawEntities reads those two components from each entity it
 * receives.
 */
using System;
using System.Collections.Generic;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;

namespace Zalvovo.TrafMinimal.New
{
    public class RenderizacaoAnimacoes : EntitiesSystem
    {
        private Renderizador2D renderizador2D;
        private CentralRenderizacao centralRenderizacao;

        public RenderizacaoAnimacoes(int processOrder) : base(processOrder)
        {
        }

        /// <summary>
        /// This must run before DrawEntities so that the cached references are set.
        /// </summary>
        public override void Initialize()
        {
            renderizador2D = Servicos.Get<Renderizador2D>();
            centralRenderizacao = SystemsManager.Get<CentralRenderizacao>();
        }

        protected override void DrawEntities(ICollection<Entity> entities, Space space)
        {
            foreach (var entity in entities)
            {
                #region Códigos

                var localizacao = entity.Get<Localizacao2D>();
                var renderizacao = entity.Get<ControladorAnimacoes>();

                #endregion

            }
        }

        protected override ICollection<Type> BuildNeededComponentTypes()
        {
            return new[] { typeof(Localizacao2D), typeof(ControladorAnimacoes)};
        }
    }
}
