/*
 * Cristiano's rising Traf attack. On entry it corrects facing, removes control and adds 10 Gana.
 * Update reads the vertical input at FrameFinta to decide a feint; at FrameImpulso it either hands
 * off to CancelarTrafCimaEmPe or switches animation, leaves the ground and applies the rising
 * impulse with sparks and sounds. Once vertical speed is no longer negative while the rise
 * friction is set, descent physics takes over; at animation end it goes to Voando if Traf is held,
 * else PararVoo. Finalizar softens the exit when the state is left early.
 */
namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados {
    using System.Collections.Generic;
    using Zalvovo.Engine;
    using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
    using Zalvovo.TrafMinimal.Jogabilidade;
    using Zalvovo.TrafMinimal.New;
    using Zalvovo.TrafMinimal.Som;
    using Zalvovo.TrafMinimal.Sparks;
    using Microsoft.Xna.Framework;
    
    public class EstadoTrafCimaEmPe : EstadoPersonagem {
        public EstadoTrafCimaEmPe(Personagem personagem) : base("TrafCimaEmPe", "TrafCima", personagem) { }
        
        /// <summary>
        /// Written on FrameFinta and read on FrameImpulso, so FrameFinta must come no later than
        /// FrameImpulso for the read to reflect this use of the state.
        /// </summary>
        private bool finta;

        /// <summary>
        /// Each tuning property calls Constantes on every access rather than storing a value.
        /// </summary>
        private float GravidadeSubida { get { return Constantes.Cristiano.Float("TrafCimaEmPe.GravidadeSubida"); } }
        private float ImpulsoVertical { get { return Constantes.Cristiano.Float("TrafCimaEmPe.ImpulsoVertical"); } }
        private float ImpulsoHorizontal { get { return Constantes.Cristiano.Float("TrafCimaEmPe.ImpulsoHorizontal"); } }
        private float AtritoHorizontal { get { return Constantes.Cristiano.Float("TrafCimaEmPe.AtritoHorizontal"); } }
        private float GravidadeDescida { get { return Constantes.Cristiano.Float("TrafCimaEmPe.GravidadeDescida"); } }
        private float GravidadeCancelamento { get { return Constantes.Cristiano.Float("TrafCimaEmPe.GravidadeCancelamento"); } }
        private int PrimeiroFrameCancel { get { return Constantes.Cristiano.Int("TrafCimaEmPe.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return Constantes.Cristiano.Int("TrafCimaEmPe.UltimoFrameCancel"); } }
        private int FrameFinta { get { return Constantes.Cristiano.Int("TrafCimaEmPe.FrameFinta"); } }
        private int FrameImpulso { get { return Constantes.Cristiano.Int("TrafCimaEmPe.FrameImpulso"); } }

        public override bool DeAtaque { get { return true; } }

        protected override IList<FalaEstado> GerarFalasEstado() {
            return new List<FalaEstado> { new FalaEstado("RA6", 3), new FalaEstado("RA13", 3), new FalaEstado("RA14", 3), new FalaEstado("VOE", 3) };
        }

        public override bool PodeCancelarNesteFrame(int frame) {
            // Both bounds are exclusive: with PrimeiroFrameCancel 5 and UltimoFrameCancel 10, only
            // frames 6 to 9 allow a cancel.
            return (frame > PrimeiroFrameCancel && frame < UltimoFrameCancel);
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis() {
            return new List<string> { "Especial2EmPe", "Especial1EmPe", "PrepararDashTras", "PrepararDashFrente", "TrafBaixoEmPe", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe", "Especial1NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "IniciarVoo", "TrafNoAr" };
        }

        public override void Finalizar() {
            // If the state ends in the air before descent gravity was applied, the cancel gravity
            // replaces the vertical acceleration.
            if (personagem.Aceleracao.Y != GravidadeDescida && !personagem.EstaNoChao) personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeCancelamento);
            // A character still rising keeps half its upward speed, e.g. -8 becomes -4.
            if (personagem.Velocidade.Y < 0) {
                personagem.Velocidade = new Vector2(personagem.Velocidade.X, personagem.Velocidade.Y / 2);
            }
        }

        protected override void OnInicializar(){
            CorrigirLado(false);
            personagem.EstaControlavel = false;
            // Gana is added on every entry into the state, before any hit is checked.
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual){
            /* Detecçăo de finta */
            if (frameAtual == FrameFinta) {
                finta = GetDirecionalVerticalSegurado() == DirecionalSegurado.Baixo;
            }
            /* Inciando impulso */
            if (frameAtual == FrameImpulso) {
                if (finta) {
                    // The return skips the impulse, physics and end-of-animation checks for this
                    // frame.
                    personagem.ControladorEstados.TrocarEstado("CancelarTrafCimaEmPe", 1);
                    return;
                }
                personagem.Sprite.ControladorAnimacoes.TrocarAnimacao("TrafCimaContinua", false);
                personagem.EstaNoChao = false;
                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, AtritoHorizontal, 0, 0, GravidadeSubida, true);
                this.telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);
                this.telaLuta.InserirSpark(new Dash(personagem.Posicao, !personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }
            // Atrito.X equal to AtritoHorizontal marks the rise set at FrameImpulso; once vertical
            // velocity is no longer negative, descent gravity is applied in its place.
            if (personagem.Velocidade.Y >= 0 && personagem.Atrito.X == AtritoHorizontal) {
                personagem.AplicarFisica(1, 0, 0, 0, 0, GravidadeDescida, true);
            }
            
            /* Fim da animaçăo */
            if (AnimacaoChegouAoFim()) {
                // The cast requires a PersonagemCristiano; both flight counters restart at zero
                // before the switch to Voando.
                if (TrafEstaSegurado()) {
                    ((personagem as PersonagemCristiano)).FramesSeMantemVoando = 0;
                    ((personagem as PersonagemCristiano)).FramesSoltouTraf = 0;
                    Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
                    personagem.ControladorEstados.TrocarEstado("Voando", 1);
                    // Checked after the switch, so motion is zeroed only if the current state is
                    // now Voando or VirandoVoo.
                    if (personagem.ControladorEstados.EstadoAtual.Id == "Voando" || personagem.ControladorEstados.EstadoAtual.Id == "VirandoVoo") {
                        personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                    }
                }
                else { personagem.ControladorEstados.TrocarEstado("PararVoo", 1); }
            }
            else {
                // Physics is stepped only while the animation runs; on the frame it ends, position
                // is not advanced.
                personagem.AtualizarFisica();
            }
        }
        
        protected override void OnDefendendo() {
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Parry 1").Play();
            personagem.FramesFinta = 16;
        }
    }
}
