/*
 * Collects one frame's Renderizacao objects through Adicionar and draws them in
 * ProcessarRenderizacoes. There they are sorted by their own comparison, drawn inside one shared
 * SpriteBatch, and then cleared, so every item must be added again each frame.
 */
using System;
using System.Collections.Generic;

using Zalvovo.Engine;
using Zalvovo.Ecs;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal.New
{
    public class CentralRenderizacao : Zalvovo.Ecs.System
    {
        #region Variaveis

        private readonly SpriteBatch spriteBatch;
        private readonly List<Renderizacao> renderizacoes = new List<Renderizacao>();
        private Renderizacao ultimaRenderizacao;
        private bool spriteBatchEstaAberto;

        #endregion Variaveis

        #region Construtor

        public CentralRenderizacao(int processOrder) : base(processOrder)
        {
            spriteBatch = Servicos.Get<SpriteBatch>();
        }

        #endregion Construtor	

        #region Metodos Publicos

        public void Adicionar(Renderizacao renderizacao)
        {
            renderizacoes.Add(renderizacao);
        }

        public void ProcessarRenderizacoes()
        {
            // List.Sort uses the default comparer, so Renderizacao must be comparable or this
            // throws InvalidOperationException.
            renderizacoes.Sort();

            foreach (var renderizacao in renderizacoes)
            {
                IniciarSpriteBatch(renderizacao);
                renderizacao.Renderizar();
                ultimaRenderizacao = renderizacao;
            }

            // With an empty list Begin was never called, and spriteBatchEstaAberto keeps End from
            // running on an unopened batch.
            if (spriteBatchEstaAberto)
                spriteBatch.End();

            // Resetting all three fields lets the next frame open a fresh batch for its first
            // item.
            renderizacoes.Clear();
            ultimaRenderizacao = null;
            spriteBatchEstaAberto = false;
        }

        #endregion Metodos Publicos

        #region Metodos Privados

        /// <summary>
        /// Begin runs only while ultimaRenderizacao is null, which is true for the first item
        /// alone; later items draw into that open batch.
        /// </summary>
        private void IniciarSpriteBatch(Renderizacao renderizacao)
        {
            if(ultimaRenderizacao == null)
            {
                spriteBatch.Begin(SpriteSortMode.Deferred, null);
                spriteBatchEstaAberto = true;
                return;
            }
        }

        #endregion Metodos Privados
    }
}
