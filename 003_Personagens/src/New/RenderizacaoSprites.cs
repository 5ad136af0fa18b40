/*
 * Queues one sprite draw per matching entity. Each entity that holds both a Localizacao2D and a
 * Sprite is wrapped, together with the shared 2D renderer, into a RenderizacaoSprite and handed to
 * the CentralRenderizacao system instead of being drawn here.
 */
using System.Collections.Generic;
using Zalvovo.Ecs;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.New
{
    public class RenderizacaoSprites : EntitiesSystem
    {
        private Engine.Renderizador2D renderizador2D;
        private CentralRenderizacao centralRenderizacao;

        public RenderizacaoSprites(int processOrder) 
            : base(processOrder)
        {
        }

        /// <summary>
        /// Both dependencies are looked up once here, so Initialize must run before DrawEntities
        /// reads the two fields.
        /// </summary>
        public override void Initialize()
        {
            renderizador2D = Servicos.Get<Engine.Renderizador2D>();
            centralRenderizacao = SystemsManager.Get<CentralRenderizacao>();
        }

        protected override void DrawEntities(ICollection<Entity> entities, Space space)
        {
            foreach (var entity in entities)
            {
                var localizacao2D = entity.Get<Localizacao2D>();
                var sprite = entity.Get<Sprite>();

                centralRenderizacao.Adicionar(new RenderizacaoSprite(renderizador2D, sprite, localizacao2D));
            }
        }

        protected override ICollection<System.Type> BuildNeededComponentTypes()
        {
            return new[] { typeof(Localizacao2D), typeof(Sprite) };
        }
    }
}
