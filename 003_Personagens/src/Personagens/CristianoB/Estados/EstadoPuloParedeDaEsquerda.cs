/*
 * Left-wall jump state. Entering it takes control away, turns the character to face right and
 * marks it airborne. Update does nothing until FrameImpulso. On that exact frame it switches to
 * the PulaForte animation, gives control back, applies the jump impulse and gravity, and adds a
 * front-layer spark and a sound. From then on it steps physics each frame, and once Y reaches the
 * ground height it moves to Pousando with a landing spark and sound.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoPuloParedeDaEsquerda : EstadoPersonagem
    {
        /// <summary>
        /// These tuning properties read Constantes on every access; none of the values is cached in
        /// the state.
        /// </summary>
        private float Gravidade
        {
            get { return Constantes.CristianoB.Float("PuloParedeDaEsquerda.Gravidade"); }
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.CristianoB.Float("PuloParedeDaEsquerda.ImpulsoHorizontal"); }
        }

        private float ImpulsoVertical
        {
            get { return Constantes.CristianoB.Float("PuloParedeDaEsquerda.ImpulsoVertical"); }
        }

        private int FrameImpulso
        {
            get { return Constantes.CristianoB.Int("PuloParedeDaEsquerda.FrameImpulso"); }
        }

        public EstadoPuloParedeDaEsquerda(Personagem personagem) : base("PuloParedeDaEsquerda", "PulaCanto", personagem)
        {
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("UH6", 2)
            };
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string> { "Especial1NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "IniciarVoo", "TrafNoAr" };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            personagem.ViradoParaDireita = true;
            personagem.EstaNoChao = false;
        }

        public override void Update(int frameAtual)
        {
            // Before the impulse frame even AtualizarFisica is skipped, so the character stays
            // where it is.
            if (frameAtual < FrameImpulso) return;

            if (frameAtual == FrameImpulso)
            {
                var controladorAnimacoes = personagem.Sprite.ControladorAnimacoes;
                controladorAnimacoes.TrocarAnimacao("PulaForte", false, 0);
                personagem.EstaControlavel = true;
                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade, true);
                telaLuta.InserirSpark(new Sparks.PuloParede(personagem.Posicao, true), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
            }

            personagem.AtualizarFisica();

            // Y below AlturaChao means the character is still in the air. With AlturaChao at 400,
            // Y 390 keeps the jump going, while Y 400 or more lands.
            if (personagem.Posicao.Y < cenario.AlturaChao) return;
            personagem.ControladorEstados.TrocarEstado("Pousando", 1);
            telaLuta.InserirSpark(new Sparks.Pouso(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }
    }
}
