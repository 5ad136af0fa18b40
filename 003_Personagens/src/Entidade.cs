/*
 * Entidade is the base for on-screen objects. It builds a sprite and sequence, action, state and
 * speech controllers from named content deposits. Each frame Update counts down the blink, shake,
 * fire and feint timers and feeds the player's command buffer to the sequence controller. It then
 * honours slow motion and update suspension, asks the action controller for a pending next state
 * and switches to it when its frame condition holds, and finally advances the state controller and
 * sprite. Physics is separate: AplicarFisica sets velocity, acceleration and friction once, and
 * AtualizarFisica integrates one step per call. PaletaAtual chooses the palette texture by
 * priority among the active timers.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Zalvovo.Engine.ManuseioEntrada.ExecucaoSequencias;
using Zalvovo.Engine.Recursos;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Telas;
using Zalvovo.Ecs;
using Zalvovo.Engine.Video;
using Sprite = Zalvovo.Engine.ManuseioAnimacao.Sprite;


namespace Zalvovo.TrafMinimal
{
    public abstract class Entidade
    {
        protected GerenciadorRecursos gerenciadorRecursos;
        /// <summary>
        /// Shared buffer with capacity 0, so an entity with no player still hands the sequence
        /// controller a non-null buffer.
        /// </summary>
        private static readonly BufferComandosExecutados BufferVazio = new BufferComandosExecutados(0);

        public ControladorSequencias ControladorSequencias { get; protected set; }
        public ControladorAcoes ControladorAcoes { get; protected set; }
        public ControladorEstados ControladorEstados { get; protected set; }
        public ControladorFalas ControladorFalas { get; protected set; }

        public Sprite Sprite { get; protected set; }
        public string Nome { get; private set; }

        public bool ViradoParaDireita { get; set; }

        public IndiceJogador IndiceJogador { get; set; }

        public Vector2 Posicao { get; set; }
        public Vector2 Aceleracao { get; set; }
        public Vector2 Velocidade { get; set; }
        public Vector2 Atrito { get; set; }

        public event EventHandler<TrocouEstadoArgs> TrocouEstado;
        /// <summary>
        /// The delegate is copied to a local before the null check, so an unsubscription between
        /// the check and the call cannot leave it null.
        /// </summary>
        private void OnTrocouEstado(bool viaCancelamento)
        {
            var handler = TrocouEstado;
            if (handler != null)
            {
                handler(this, new TrocouEstadoArgs(viaCancelamento));
            }
        }

        /// <summary>
        /// Returning null here means a blinking entity gets no palette texture from PaletaAtual
        /// unless a subclass overrides both blink palettes.
        /// </summary>
        protected virtual Paleta8Bits PaletaPiscaUm
        {
            get { return null; }
        }

        protected virtual Paleta8Bits PaletaPiscaDois
        {
            get { return null; }
        }

        /// <summary>
        /// Priority is blink, then fire, purple fire and feint, then the current palette, and a
        /// timer counts as active when it is &gt;= 0. Fire cycles through six palettes, each held
        /// two frames: FramesPegandoFogo 7 gives 7%12/2 = 3.
        /// </summary>
        public Texture2D PaletaAtual(SpriteEffects espelhamentoFinal = SpriteEffects.None)
        {
            Paleta8Bits paleta;
            if (framesParaPiscar >= 0)
            {
                // Even counts use the first blink palette and odd counts the second, so the colour
                // alternates every frame.
                paleta = framesParaPiscar%2 == 0 ? PaletaPiscaUm : PaletaPiscaDois;
            }
            else if (FramesPegandoFogo >= 0)
            {
                int indicePaleta = FramesPegandoFogo%12/2;
                paleta = Sprite.ControladorPaletas.PaletaFogoPorIndice(indicePaleta);
            }
            else if (FramesPegandoFogoRoxo >= 0)
            {
                int indicePaleta = FramesPegandoFogoRoxo%12/2;
                paleta = Sprite.ControladorPaletas.PaletaFogoRoxoPorIndice(indicePaleta);
            }
            else if (FramesFinta >= 0)
            {
                // Feint uses a 16-frame cycle, so indices run 0..7: FramesFinta 13 gives 13%16/2 =
                // 6.
                int indicePaleta = FramesFinta % 16 / 2;
                paleta = Sprite.ControladorPaletas.PaletaFintaPorIndice(indicePaleta);
            }
            else
            {
                paleta = Sprite.ControladorPaletas.PaletaAtual;
            }

            if (paleta == null)
            {
                return null;
            }

            // Only exactly FlipHorizontally or exactly FlipVertically selects the left-facing
            // texture; None and the combined value of both flags use the right-facing one.
            bool usarPaletaParaDireita = espelhamentoFinal != SpriteEffects.FlipVertically && espelhamentoFinal != SpriteEffects.FlipHorizontally;

            return usarPaletaParaDireita ? paleta.TexturaViradaParaDireita : paleta.TexturaViradaParaEsquerda;
        }

        /// <summary>
        /// -1 means not blinking; Update decrements it while it is &gt;= 0, so a value of n stays
        /// visible for n+1 frames.
        /// </summary>
        private int framesParaPiscar;

        public int FramesPegandoFogo { get; set; }
        public int FramesPegandoFogoRoxo { get; set; }
        public int FramesFinta { get; set; }

        public SlowMotion SlowMotion { get; set; }

        /// <summary>
        /// Number of frames in which state and sprite advancement is skipped; Personagem reads it
        /// to decide whether a queued speech may play.
        /// </summary>
        public int framesParaSuspenderAtualizacao;
        private int framesParaTremer;
        public bool Desabilitado { get; set; }

        public bool ControleDesativado { get; set; }

        /// <summary>
        /// A single name is used for the sprite sheets, the animations and the speeches.
        /// </summary>
        protected Entidade(string nome) : this(nome, nome, nome, nome) { }

        /// <summary>
        /// Palettes and step sequences are loaded by Nome, not by the other names.
        /// CarregarDepositoAcoes and CarregarDepositoEstados are virtual calls made here, so
        /// overrides run before any derived constructor body has set its fields. All timers start
        /// at -1, meaning inactive.
        /// </summary>
        protected Entidade(string nome, string nomeSpriteSheets, string nomeAnimacoes, string nomeFalas)
        {
            Nome = nome;

            gerenciadorRecursos = Servicos.Get<GerenciadorRecursos>();
            var depositoConteudo = Servicos.Get<ContainerDepositos>();
            Sprite = new Sprite(depositoConteudo.SpriteSheets(nomeSpriteSheets), depositoConteudo.Animacoes(nomeAnimacoes), depositoConteudo.Paletas8Bits(Nome));
            ControladorSequencias = new ControladorSequencias(depositoConteudo.SequenciasPassos(Nome));
            ControladorAcoes = new ControladorAcoes(CarregarDepositoAcoes(), this);
            ControladorEstados = new ControladorEstados(CarregarDepositoEstados(), this);
            ControladorFalas = new ControladorFalas(depositoConteudo.Falas(nomeFalas));

            framesParaPiscar = -1;
            FramesPegandoFogo = -1;
            FramesPegandoFogoRoxo = -1;
            FramesFinta = -1;
         }

        public virtual void Update(long frameJogo)
        {
            // Reset every frame, then set on each early exit, so subclasses can tell whether this
            // frame actually advanced.
            suspendeuAtualizacao = false;

            // A disabled entity returns before any timer countdown, so all its timers stay frozen.
            if (Desabilitado)
            {
                suspendeuAtualizacao = true;
                return;
            }

            if (framesParaPiscar >= 0)
            {
                framesParaPiscar--;
            }
            // Shake moves 3 units one way on even game frames and 3 back on odd ones, with the
            // sign flipped by facing, so each pair of frames cancels out.
            if (framesParaTremer > 0)
            {
                int modificadorSentido = ViradoParaDireita ? 1 : -1;
                int tremedeira = frameJogo % 2 == 0 ? 3 : -3;
                Posicao = new Vector2(Posicao.X + (tremedeira * modificadorSentido), Posicao.Y);
                framesParaTremer--;
            }
            if (FramesPegandoFogo >= 0)
            {
                FramesPegandoFogo -= 1;
            }
            if (FramesPegandoFogoRoxo >= 0)
            {
                FramesPegandoFogoRoxo -= 1;
            }
            if (FramesFinta >= 0)
            {
                FramesFinta -= 1;
            }

            BufferComandosExecutados bufferComandosExecutados;
            // An entity without a player gets the empty buffer; otherwise the buffer comes from
            // that player's control manager.
            if (IndiceJogador == IndiceJogador.Nenhum)
            {
                bufferComandosExecutados = BufferVazio;
            }
            else
            {
                var gerenciadorJogadores = SystemsManager.Get<GerenciadorJogadores>();
                bufferComandosExecutados = gerenciadorJogadores.PorIndice(IndiceJogador).GerenciadorControleJogador.BufferComandosExecutados;
            }

            // The sequence controller runs before the slow-motion and suspension checks, so input
            // is still read on frames that stop early.
            ControladorSequencias.Update(bufferComandosExecutados, frameJogo);

            // A finished slow motion is cleared and the frame continues. Otherwise any result
            // other than AvancouPonto ends the frame here.
            if (SlowMotion != null)
            {
                if (SlowMotion.Encerrou)
                {
                    SlowMotion = null;
                }
                else
                {
                    var resultadoUpdate = SlowMotion.Update();
                    if (resultadoUpdate != ResultadoSlowMotion.AvancouPonto)
                    {
                        suspendeuAtualizacao = true;
                        return;
                    }
                }
            }

            // With a pending state, a suspended frame ends here. Without one, execution goes on to
            // query the action controller, but the switch waits for the counter to reach 0 and the
            // countdown happens at the bottom.
            if (framesParaSuspenderAtualizacao > 0 && !string.IsNullOrWhiteSpace(execucaoProximoEstado.IdEstado))
            {
                framesParaSuspenderAtualizacao--;
                suspendeuAtualizacao = true;
                return;
            }

            // A new state is requested only when nothing is pending and control is enabled;
            // otherwise the pending one is kept.
            execucaoProximoEstado = string.IsNullOrWhiteSpace(execucaoProximoEstado.IdEstado) && !ControleDesativado
                                        ? ControladorAcoes.ExecucaoProximoEstado()
                                        : execucaoProximoEstado;

            // The switch requires no suspension and either no target frame or an exact match with
            // the state controller's current frame. For example, a target of 5 keeps the request
            // pending until FrameAtual equals 5.
            if (!string.IsNullOrWhiteSpace(execucaoProximoEstado.IdEstado)
                && framesParaSuspenderAtualizacao == 0
                && (!execucaoProximoEstado.FrameParaTrocarEstadoAtual.HasValue
                    || execucaoProximoEstado.FrameParaTrocarEstadoAtual.Value == ControladorEstados.FrameAtual))
            {
                // While control is disabled the pending state is neither applied nor cleared, so
                // it takes effect once control returns.
                if (!ControleDesativado)
                {
                    // A cancel into a new state blinks the entity for 8 frames.
                    if (execucaoProximoEstado.OcorreuCancelamento)
                    {
                        Piscar(8);
                    }

                    // The new state starts at frame 0. The event is raised after the switch, and
                    // the pending value is cleared last.
                    ControladorEstados.TrocarEstado(execucaoProximoEstado.IdEstado, 0);

                    OnTrocouEstado(execucaoProximoEstado.OcorreuCancelamento);

                    execucaoProximoEstado = default(ExecucaoAcao);
                }
            }

            // State and sprite advance only when no suspension remains; otherwise this frame uses
            // up one suspended frame.
            if (framesParaSuspenderAtualizacao == 0)
            {
                ControladorEstados.Update();
                Sprite.Update();
            }
            else
            {
                framesParaSuspenderAtualizacao--;
            }
        }

        /// <summary>
        /// Pending state request. Its default value has a null IdEstado, which IsNullOrWhiteSpace
        /// treats as "nothing pending".
        /// </summary>
        protected ExecucaoAcao execucaoProximoEstado;
        protected bool suspendeuAtualizacao;

        /// <summary>
        /// Friction is stored as absolute values. Horizontal terms are mirrored when
        /// considerarLadoHorizontal is set and the entity faces left. Initial velocity adds half
        /// the acceleration: vx 4 with ax 2 facing left gives Aceleracao.X -2 and Velocidade.X
        /// (4+1)*-1 = -5.
        /// </summary>
        public void AplicarFisica(float velocidadeHorizontalInicial = 0, float velocidadeVerticalInicial = 0, float atritoHorizontal = 0, float atritoVertical = 0, float aceleracaoHorizontal = 0, float aceleracaoVertical = 0, bool considerarLadoHorizontal = true)
        {
            Atrito = new Vector2(Math.Abs(atritoHorizontal), Math.Abs(atritoVertical));

            var velocidadeInicial = new Vector2(velocidadeHorizontalInicial, velocidadeVerticalInicial);

            int xNegativoSeVirado = 1;

            if (considerarLadoHorizontal)
            {
                xNegativoSeVirado = ViradoParaDireita ? 1 : -1;
            }

            Aceleracao = new Vector2(aceleracaoHorizontal * xNegativoSeVirado, aceleracaoVertical);
            Velocidade = new Vector2((velocidadeInicial.X + (aceleracaoHorizontal / 2)) * xNegativoSeVirado,
                                     velocidadeInicial.Y + (Aceleracao.Y / 2));
        }

        /// <summary>
        /// Position moves by the current velocity first. Friction then pulls each axis toward zero
        /// without crossing it, and acceleration is added last. Velocidade.X 3 with Atrito.X 5 and
        /// no acceleration becomes 3-5 = -2, clamped to 0.
        /// </summary>
        public void AtualizarFisica()
        {
            Posicao = new Vector2(Posicao.X + Velocidade.X, Posicao.Y + Velocidade.Y);


            float velocidadeX = Velocidade.X;

            if (Velocidade.X != 0)
            {
                if (Velocidade.X > 0)
                {
                    velocidadeX -= Atrito.X;

                    if (velocidadeX < 0)
                    {
                        velocidadeX = 0;
                    }
                }
                else if (Velocidade.X < 0)
                {
                    velocidadeX += Atrito.X;

                    if (velocidadeX > 0)
                    {
                        velocidadeX = 0;
                    }
                }
            }

            float velocidadeY = Velocidade.Y;

            if (Velocidade.Y != 0)
            {
                if (Velocidade.Y > 0)
                {
                    velocidadeY -= Atrito.Y;

                    if (velocidadeY < 0)
                    {
                        velocidadeY = 0;
                    }
                }
                else if (Velocidade.Y < 0)
                {
                    velocidadeY += Atrito.Y;

                    if (velocidadeY > 0)
                    {
                        velocidadeY = 0;
                    }
                }
            }

            Velocidade = new Vector2(velocidadeX + Aceleracao.X, velocidadeY + Aceleracao.Y);
        }

        /// <summary>
        /// Replaces any remaining suspension rather than adding to it; Update counts it down.
        /// </summary>
        public void SuspenderAtualizar(int framesParaSuspender)
        {
            framesParaSuspenderAtualizacao = framesParaSuspender;
        }

        /// <summary>
        /// Replaces the remaining shake count.
        /// </summary>
        public void Tremer(int framesParaTremer)
        {
            this.framesParaTremer = framesParaTremer;
        }

        /// <summary>
        /// Replaces the remaining blink count; PaletaAtual alternates palettes while it is &gt;= 0.
        /// </summary>
        public void Piscar(int framesParaPiscar)
        {
            this.framesParaPiscar = framesParaPiscar;
        }

        /// <summary>
        /// The default is an empty deposit; subclasses override it, keeping in mind that it runs
        /// from the base constructor.
        /// </summary>
        protected virtual DepositoEstados CarregarDepositoEstados()
        {
            return new DepositoEstados(new Dictionary<string, Estado>());
        }

        protected virtual DepositoAcoes CarregarDepositoAcoes()
        {
            return new DepositoAcoes(new Dictionary<string, Acao>());
        }


    }
}
