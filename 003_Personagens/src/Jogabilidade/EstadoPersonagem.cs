/*
 * Extends Estado for fighters. It finds the opponent and the stage through the fight screen, and
 * it reads held directions and the Traf command from the fighter's player command buffer. It also
 * tracks per-state hit flags: each public notifier sets its flag, then runs a virtual hook.
 * Inicializar clears all five flags before OnInicializar, so the flags only describe the current
 * entry into the state. Actions read them, for example through PegouAlgumHit, to allow cancels.
 */
using Zalvovo.TrafMinimal.Telas;
using Zalvovo.TrafMinimal.New;
using Zalvovo.Engine;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Personagens.Lucy;
using Zalvovo.Ecs;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Jogabilidade
{
    public abstract class EstadoPersonagem : Estado
    {
        /// <summary>
        /// These directions are relative to facing: Tras is behind the fighter and Frente is in
        /// front of it.
        /// </summary>
        protected enum DirecionalSegurado
        {
            Nenhum,
            Cima,
            Baixo,
            Tras,
            Frente
        }

        /// <summary>
        /// An absolute screen direction, as opposed to the facing-relative DirecionalSegurado.
        /// </summary>
        protected enum DirecaoSegurada
        {
            Nenhuma,
            Direita,
            Esquerda
        }

        protected Personagem personagem;
        protected TelaLuta telaLuta;

        /// <summary>
        /// Cached on first read from the fight screen.
        /// </summary>
        private Cenario _cenario;
        protected Cenario cenario
        {
            get
            {
                return _cenario ?? (_cenario = telaLuta.Cenario);
            }
        }

        private Personagem _adversario;
        protected Personagem adversario
        {
            get
            {
                // Resolved and cached on first use rather than in the constructor, so both
                // fighters only need to be on the screen by then. Once cached, it no longer
                // follows changes to the screen.
                return _adversario ?? (_adversario = telaLuta.PersonagemUm == personagem ? telaLuta.PersonagemDois : telaLuta.PersonagemUm);
            }
        }

        public bool Especial { get; protected set; }

        /// <summary>
        /// States that count as attacks override this to return true. AcaoTrafNoAr blocks cancels
        /// from such states until they register a hit. AcaoAgarrar allows a grab against an
        /// uncontrollable opponent whose state is an attack.
        /// </summary>
        public virtual bool DeAtaque
        {
            get
            {
                return false;
            }
        }

        public bool InibeTelaEscura { get; protected set; }

        /// <summary>
        /// Sealed so that every fighter state clears its hit flags before the subclass hook runs.
        /// Put any setup in OnInicializar instead.
        /// </summary>
        public sealed override void Inicializar()
        {
            AcertouAtaque = false;
            AcertouCorpo = false;
            AcertouDefesa = false;
            Defendeu = false;
            LevouAtaque = false;

            OnInicializar();
        }

        protected virtual void OnInicializar()
        {

        }

        /// <summary>
        /// Turns the fighter to face the opponent when it is on the wrong side, and returns whether
        /// it turned. Equal X never turns it. Example: facing right at X 500 with the opponent at
        /// 300 sets ViradoParaDireita to false.
        /// </summary>
        protected bool CorrigirLado(bool trocarParaEstadoVirando = false)
        {
            bool corrigiu = false;

            if (personagem.ViradoParaDireita)
            {
                if (personagem.Posicao.X > adversario.Posicao.X)
                {
                    personagem.ViradoParaDireita = false;
                    if (trocarParaEstadoVirando)
                    {
                        // The facing flag has already been flipped, and only when asked does it
                        // also switch to VirandoEmPe.
                        personagem.ControladorEstados.TrocarEstado("VirandoEmPe", 1);
                    }

                    corrigiu = true;
                }
            }
            else
            {
                if (personagem.Posicao.X < adversario.Posicao.X)
                {
                    personagem.ViradoParaDireita = true;
                    if (trocarParaEstadoVirando)
                    {
                        personagem.ControladorEstados.TrocarEstado("VirandoEmPe", 1);
                    }

                    corrigiu = true;
                }
            }

            return corrigiu;
        }

        protected bool TrafEstaSegurado()
        {
            // The player is found by the entity's IndiceJogador, and only commands still held are
            // checked.
            var gerenciadorControleJogador = SystemsManager.Get<GerenciadorJogadores>()
                .PorIndice(entidade.IndiceJogador).GerenciadorControleJogador;

            foreach (var comandoExecutado in gerenciadorControleJogador.BufferComandosExecutados.AindaPressionados)
            {
                if (comandoExecutado.Comando == Comando.Traf)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Converts the held relative direction to a screen side. Frente gives Direita when facing
        /// right, and Tras gives the opposite side. Example: facing left while holding Frente gives
        /// Esquerda.
        /// </summary>
        protected DirecaoSegurada GetDirecaoHorizontalSegurada()
        {
            var direcionalSegurado = GetDirecionalHorizontalSegurado();

            if (direcionalSegurado != DirecionalSegurado.Frente && direcionalSegurado != DirecionalSegurado.Tras)
            {
                return DirecaoSegurada.Nenhuma;
            }

            if (direcionalSegurado == DirecionalSegurado.Frente)
            {
                return personagem.ViradoParaDireita ? DirecaoSegurada.Direita : DirecaoSegurada.Esquerda;
            }

            if (personagem.ViradoParaDireita)
            {
                return DirecaoSegurada.Esquerda;
            }

            return DirecaoSegurada.Direita;
        }

        protected DirecionalSegurado GetDirecionalHorizontalSegurado()
        {
            // Buffer commands are mapped through facing. When facing left, Comando.Tras counts as
            // forward and Comando.Frente counts as back.
            Comando comandoFrente = personagem.ViradoParaDireita ? Comando.Frente : Comando.Tras;
            Comando comandoTras = personagem.ViradoParaDireita ? Comando.Tras : Comando.Frente;

            var gerenciadorControleJogador = SystemsManager.Get<GerenciadorJogadores>()
                .PorIndice(entidade.IndiceJogador).GerenciadorControleJogador;

            // The first buffer entry that matches either command decides, so if both are held,
            // buffer order picks the result.
            foreach (ComandoExecutado comandoExecutado in gerenciadorControleJogador.BufferComandosExecutados.AindaPressionados)
            {
                if (comandoExecutado.Comando == comandoFrente)
                {
                    return DirecionalSegurado.Frente;
                }
                else if (comandoExecutado.Comando == comandoTras)
                {
                    return DirecionalSegurado.Tras;
                }
            }

            return DirecionalSegurado.Nenhum;
        }

        protected DirecionalSegurado GetDirecionalVerticalSegurado()
        {
            var gerenciadorControleJogador = SystemsManager.Get<GerenciadorJogadores>()
                .PorIndice(entidade.IndiceJogador).GerenciadorControleJogador;

            // Each entry is tested for Cima before Baixo, and the first entry that matches either
            // one decides.
            foreach (ComandoExecutado comandoExecutado in gerenciadorControleJogador.BufferComandosExecutados.AindaPressionados)
            {
                if (comandoExecutado.Comando == Comando.Cima)
                {
                    return DirecionalSegurado.Cima;
                }
                else if (comandoExecutado.Comando == Comando.Baixo)
                {
                    return DirecionalSegurado.Baixo;
                }
            }

            return DirecionalSegurado.Nenhum;
        }

        /// <summary>
        /// Set by states whose cancels are free. For example, AcaoEspecial1NoAr then needs 200 Gana
        /// instead of 300 and does not report the cancel.
        /// </summary>
        public bool CancelamentoGratis
        {
            get;
            protected set;
        }

        public bool AcertouAtaque { get; set; }

        /// <summary>
        /// The flag is set before the hook runs, so the hook already sees it as true. The other
        /// notifiers below follow the same order.
        /// </summary>
        public void AcertandoAtaque()
        {
            AcertouAtaque = true;
            OnAcertandoAtaque();
        }

        protected virtual void OnAcertandoAtaque()
        {

        }

        public bool AcertouCorpo { get; set; }

        /// <summary>
        /// The collision detection is passed on to the hook, and the base hook ignores it.
        /// </summary>
        public void AcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
        {
            AcertouCorpo = true;
            OnAcertandoCorpo(deteccaoColisoesAtaque);
        }

        protected virtual void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
        {
           
        }

        public bool AcertouDefesa { get; set; }

        public void AcertandoDefesa()
        {
            AcertouDefesa = true;
            OnAcertandoDefesa();
        }

        protected virtual void OnAcertandoDefesa()
        {

        }

        public bool Defendeu { get; set; }

        public void Defendendo()
        {
            Defendeu = true;
            OnDefendendo();
        }

        protected virtual void OnDefendendo()
        {

        }

        public bool LevouAtaque { get; set; }

        public void LevandoAtaque()
        {
            LevouAtaque = true;
            OnLevandoAtaque();
        }

        protected virtual void OnLevandoAtaque()
        {

        }

        protected EstadoPersonagem(string id, string idAnimacao, Personagem personagem)
            : base(id, idAnimacao, personagem)
        {
            this.personagem = personagem;
            // Only the fight screen is fetched here. The opponent and the stage are resolved from
            // it later, on first use.
            this.telaLuta = Servicos.Get<TelaLuta>();
        }
    }
}
