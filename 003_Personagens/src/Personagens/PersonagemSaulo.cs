/*
 * Declares the Saulo character and passes its name to Personagem. Every loader and state-id
 * override returns null, so it supplies no deposit of states or actions and no ids from
 * IdEstadoGingando, IdEstadoApresentacao, IdEstadoVitoria or IdEstadoPerderTempo.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.Video;
using Zalvovo.TrafMinimal;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.Lucy.Estados;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.TrafMinimal.Personagens {
    public class PersonagemSaulo : Personagem {
        public PersonagemSaulo() : base("Saulo") {}

        protected override DepositoEstados CarregarDepositoEstados() {
            return null;
        }

        protected override DepositoAcoes CarregarDepositoAcoes() {
            return null;
        }

        /// <summary>
        /// All four state-id methods ignore telaLuta and return null for any screen.
        /// </summary>
        public override string IdEstadoGingando(TelaLuta telaLuta) {
            return null;
        }

        public override string IdEstadoApresentacao(TelaLuta telaLuta) {
            return null;
        }

        public override string IdEstadoVitoria(TelaLuta telaLuta) {
            return null;
        }

        public override string IdEstadoPerderTempo(TelaLuta telaLuta) {
            return null;
        }
    }
}
