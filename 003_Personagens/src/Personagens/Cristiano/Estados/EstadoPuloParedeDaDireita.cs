/*
 * Handles a jump off the right wall. On entry the character faces left, loses control and leaves
 * the ground, then waits without moving until the tuned FrameImpulso. On that frame it swaps to
 * the "PulaForte" animation, returns control, applies the wall-jump impulses and gravity, and adds
 * a wall spark and jump sound. From then on each Update advances physics, and once the body
 * reaches the ground height it switches to "Pousando" with a landing spark and sound.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoPuloParedeDaDireita : EstadoPersonagem
    {
        public EstadoPuloParedeDaDireita(Personagem personagem) : base("PuloParedeDaDireita", "PulaCanto", personagem)
        {
        }

        private float Gravidade
        {
            get
            {
                return Constantes.Cristiano.Float("PuloParedeDaDireita.Gravidade");
            }
        }


        private float ImpulsoHorizontal
        {
            get
            {
                return Constantes.Cristiano.Float("PuloParedeDaDireita.ImpulsoHorizontal");
            }
        }

        private float ImpulsoVertical
        {
            get
            {
                return Constantes.Cristiano.Float("PuloParedeDaDireita.ImpulsoVertical");
            }
        }

        private int FrameImpulso
        {
            get
            {
                return Constantes.Cristiano.Int("PuloParedeDaDireita.FrameImpulso");
            }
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
            return new List<string>
                       {
                           "Especial1NoAr",
                           "TrafBaixoNoAr",
                           "TrafFrenteNoAr",
                           "TrafTrasNoAr", 
                           "IniciarVoo",
                           "TrafNoAr"
                       };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // The facing is forced to left here rather than taken from input.
            personagem.ViradoParaDireita = false;
            personagem.EstaNoChao = false;
        }

        public override void Update(int frameAtual)
        {
            // Before FrameImpulso nothing runs, not even AtualizarFisica, so this state leaves
            // position and velocity as they were on entry.
            if (frameAtual < FrameImpulso)
            {
                return;
            }
            // Only one frame matches, so the impulse, animation swap and effects happen once;
            // later frames skip this block and only integrate physics.
            if (frameAtual == FrameImpulso)
            {
                var controladorAnimacoes = personagem.Sprite.ControladorAnimacoes;
                controladorAnimacoes.TrocarAnimacao("PulaForte");
                personagem.EstaControlavel = true;
                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade);

                // The spark's direction flag is false, matching the left facing set in
                // OnInicializar.
                telaLuta.InserirSpark(new Sparks.PuloParede(personagem.Posicao, false), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
            }
            
            personagem.AtualizarFisica();

            // This check is reached only from FrameImpulso onward, so landing cannot be detected
            // during the wait.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("Pousando");

                telaLuta.InserirSpark(new Sparks.Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
