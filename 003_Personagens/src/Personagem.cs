/*
 * Personagem adds fighter data to Entidade: a gauge (Gana) clamped to 0–400 that raises spend and
 * gain events, life, a combo identifier and random speech lists. Its collision boxes are rebuilt
 * from the current animation's box layers every time the animation changes. Update clears the
 * counter-attack flag, runs the base frame, updates combos and plays a queued speech only on a
 * frame that really advanced. A state change made by cancellation costs 100 gauge and plays the
 * "Cancel" sound. Subclasses supply the state ids for idle, intro, victory and time-over.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.TrafMinimal
{
    public abstract class Personagem : Entidade
    {
        private int gana, vida;

        public bool EstaControlavel { get; set; }
        public bool EstaNoChao { get; set; }
        public bool EstaMorto { get; set; }
        public bool ConcluiuPoseVitoria { get; set; }

        public IdentificadorCombos IdentificadorCombos { get; private set; }

        public ListaAleatoria<FalaEstado> FalasDano { get; private set; }
        public ListaAleatoria<FalaEstado> FalasDanoPoke { get; private set; }
        public ListaAleatoria<FalaEstado> FalasQuebrandoEsfera { get; private set; }
        public ListaAleatoria<FalaEstado> FalasDerrota { get; private set; }

        public FalaEstado FalaParaProximoUpdate { get; set; }
        public bool ExecutouContraAtaque { get; set; }

        public event EventHandler<QuantidadeGanaArgs> GastouGana;
        private void OnGastouGana(int quantidade)
        {
            var handler = GastouGana;
            if (handler != null)
            {
                handler(this, new QuantidadeGanaArgs(quantidade));
            }
        }

        public event EventHandler<QuantidadeGanaArgs> GanhouGana;
        private void OnGanhouGana(int quantidade)
        {
            var handler = GanhouGana;
            if (handler != null)
            {
                handler(this, new QuantidadeGanaArgs(quantidade));
            }
        }

        /// <summary>
        /// The value is clamped before it is compared, so no event fires when clamping leaves it
        /// unchanged. The event carries the clamped difference: gana 350 set to 500 stores 400 and
        /// raises GanhouGana(50). Handlers run before the field is updated, so they still read the
        /// old Gana.
        /// </summary>
        public int Gana
        {
            get
            {
                return gana;
            }
            set
            {
                int valorAtribuido = MathHelper.Clamp(value, 0, 400);
                if (gana == valorAtribuido)
                {
                    return;
                }

                if (valorAtribuido < gana)
                {
                    OnGastouGana(gana - valorAtribuido);
                }
                else
                {
                    OnGanhouGana(valorAtribuido - gana);
                }

                gana = valorAtribuido;
            }
        }

        /// <summary>
        /// Life is floored at 0 and has no upper limit.
        /// </summary>
        public int Vida
        {
            get { return vida; }
            set { vida = Math.Max(0, value); }
        }

        public CaixaColisao CaixaColisaoSolida { get; private set; }
        public List<CaixaColisao> CaixasColisaoCorpo { get; private set; }
        public List<CaixaColisao> CaixasColisaoAtaque { get; private set; }
        public List<CaixaColisao> CaixasColisaoDefesa { get; private set; }

        /// <summary>
        /// Both portrait cells come from the "interface" sheet of this character's sprite.
        /// </summary>
        public virtual Celula CelulaProtraitLife
        {
            get { return Sprite.DepositoSpriteSheets.ObterSpriteSheet("interface").ObterCelula("hud"); }
        }

        public virtual Celula CelulaPortraitVitoria
        {
            get { return Sprite.DepositoSpriteSheets.ObterSpriteSheet("interface").ObterCelula("vitoria"); }
        }

        protected Personagem(string nome) : this(nome, nome, nome, nome) {}

        /// <summary>
        /// Handlers are attached before the box lists and speech lists exist. The Carregar* virtual
        /// calls run after the base constructor has built Sprite.
        /// </summary>
        protected Personagem(string nome, string nomeSpriteSheets, string nomeAnimacoes, string nomeFalas) : base(nome, nomeSpriteSheets, nomeAnimacoes, nomeFalas)
        {
            Sprite.ControladorAnimacoes.TrocouAnimacao += ControladorAnimacoesTrocouAnimacao;
            Sprite.ControladorAnimacoes.ReiniciouAnimacao += ControladorAnimacoesReiniciouAnimacao;
            TrocouEstado += PersonagemTrocouEstado;
            CaixasColisaoCorpo = new List<CaixaColisao>();
            CaixasColisaoAtaque = new List<CaixaColisao>();
            CaixasColisaoDefesa = new List<CaixaColisao>();
            IdentificadorCombos = new IdentificadorCombos(this);
            FalasDano = CarregarFalasDano();
            FalasDanoPoke = CarregarFalasDanoPoke();
            FalasQuebrandoEsfera = CarregarFalasQuebrandoEsfera();
            FalasDerrota = CarregarFalasDerrota();
        }

        public virtual FalaEstado FalaDano()
        {
            return FalasDano.Pegar();
        }

        public virtual FalaEstado FalaDanoPoke()
        {
            return FalasDanoPoke.Pegar();
        }

        public virtual FalaEstado FalaQuebrandoEsfera()
        {
            return FalasQuebrandoEsfera.Pegar();
        }

        public virtual FalaEstado FalaDerrota()
        {
            return FalasDerrota.Pegar();
        }

        /// <summary>
        /// The counter-attack flag is cleared before the base update, so it reflects only this
        /// frame.
        /// </summary>
        public override void Update(long frameJogo)
        {
            ExecutouContraAtaque = false;
            base.Update(frameJogo);
            IdentificadorCombos.Update();

            // A queued speech waits while the base frame was suspended or suspension frames
            // remain, and it plays once on the first frame that advanced.
            if (FalaParaProximoUpdate != null && !suspendeuAtualizacao && framesParaSuspenderAtualizacao == 0)
            {
                ControladorFalas.ReproduzirFala(FalaParaProximoUpdate);
                FalaParaProximoUpdate = null;
            }
        }

        /// <summary>
        /// Each layer's type is read from the "Tipo" parameter of its first keyframe, and unknown
        /// types are ignored. If several layers are "Solida", the last one read is kept.
        /// </summary>
        private void ControladorAnimacoesTrocouAnimacao(object sender, EventArgs e)
        {
            CaixaColisaoSolida = null;
            CaixasColisaoCorpo.Clear();
            CaixasColisaoAtaque.Clear();
            CaixasColisaoDefesa.Clear();
            foreach (CamadaCaixaColisao camada in Sprite.ControladorAnimacoes.AnimacaoAtual.PlanoCaixaColisao.Camadas)
            {
                var quadroCaixa = (QuadroChaveCaixaColisao) camada.QuadrosChave[0];
                if (quadroCaixa != null)
                {
                    string valorTipo = quadroCaixa.GetParametro("Tipo");
                    switch (valorTipo)
                    {
                        case "Solida":
                            CaixaColisaoSolida = new CaixaColisao(this, camada, TipoCaixaColisao.Solida);
                            break;
                        case "Corpo":
                            CaixasColisaoCorpo.Add(new CaixaColisao(this, camada, TipoCaixaColisao.Corpo));
                            break;
                        case "Ataque":
                            CaixasColisaoAtaque.Add(new CaixaColisao(this, camada, TipoCaixaColisao.Ataque));
                            break;
                        case "Defesa":
                            CaixasColisaoDefesa.Add(new CaixaColisao(this, camada, TipoCaixaColisao.Defesa));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Restarting an animation marks every attack box as alive again.
        /// </summary>
        private void ControladorAnimacoesReiniciouAnimacao(object sender, EventArgs e)
        {
            foreach (CaixaColisao caixa in CaixasColisaoAtaque)
            {
                caixa.EstaViva = true;
            }
        }

        /// <summary>
        /// Cancelling costs 100 gauge through the clamped setter: 60 drops to 0 and GastouGana
        /// reports 60, while 0 raises no event.
        /// </summary>
        private void PersonagemTrocouEstado(object sender, TrocouEstadoArgs trocouEstadoArgs)
        {
            if (trocouEstadoArgs.ViaCancelamento)
            {
                Gana -= 100;
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cancel").Play();
            }
        }

        /// <summary>
        /// The default is an empty list; subclasses override it to supply their damage speeches.
        /// </summary>
        protected virtual ListaAleatoria<FalaEstado> CarregarFalasDano()
        {
            return new ListaAleatoria<FalaEstado>(new FalaEstado[0], 0);
        }

        protected virtual ListaAleatoria<FalaEstado> CarregarFalasDanoPoke()
        {
            return new ListaAleatoria<FalaEstado>(new FalaEstado[0], 0);
        }

        protected virtual ListaAleatoria<FalaEstado> CarregarFalasQuebrandoEsfera()
        {
            return new ListaAleatoria<FalaEstado>(new FalaEstado[0], 0);
        }

        protected virtual ListaAleatoria<FalaEstado> CarregarFalasDerrota()
        {
            return new ListaAleatoria<FalaEstado>(new FalaEstado[0], 0);
        }

        /// <summary>
        /// Each subclass returns the state id to use for these fight moments on the given fight
        /// screen.
        /// </summary>
        public abstract string IdEstadoGingando(TelaLuta telaLuta);
        public abstract string IdEstadoApresentacao(TelaLuta telaLuta);
        public abstract string IdEstadoVitoria(TelaLuta telaLuta);
        public abstract string IdEstadoPerderTempo(TelaLuta telaLuta);
    }
}
