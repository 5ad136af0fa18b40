/*
 * Low back jump. On entry it leaves the ground with control kept, applies a horizontal and
 * vertical impulse plus gravity from constants, and adds a jump spark and sound. The horizontal
 * impulse is multiplied by MultiplicadorDash when the character was already moving against its
 * facing. Each frame it advances physics and allows air actions, including DefenderNoAr. It
 * switches to Pousando with a spark and sound once Y reaches or passes AlturaChao.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoPulandoTrasBaixo : EstadoPersonagem
    {
        public EstadoPulandoTrasBaixo(Personagem personagem) : base("PulandoTrasBaixo", "PulaFraco", personagem)
        {
        }

        private float Gravidade
        {
            get { return Constantes.CristianoB.Float("PulandoTrasBaixo.Gravidade"); }
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.CristianoB.Float("PulandoTrasBaixo.ImpulsoHorizontal"); }
        }

        private float ImpulsoVertical
        {
            get { return Constantes.CristianoB.Float("PulandoTrasBaixo.ImpulsoVertical"); }
        }

        private float MultiplicadorDash
        {
            get { return Constantes.CristianoB.Float("PulandoTrasBaixo.MultiplicadorDash"); }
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
					"TrafNoAr",
					"PuloParedeDaDireita",
					"PuloParedeDaEsquerda",
                    "DefenderNoAr"
                };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = false;

            var impulso = ImpulsoHorizontal;

            // Facing right with Velocidade.X = -3, or facing left with Velocidade.X = 2,
            // multiplies the impulse. A speed of exactly 0, or one along the facing, leaves
            // ImpulsoHorizontal unchanged.
            if ((personagem.ViradoParaDireita && personagem.Velocidade.X < 0) ||
                (!personagem.ViradoParaDireita && personagem.Velocidade.X > 0))
            {
                impulso *= MultiplicadorDash;
            }

            // Precisa setar todos valores antes, pois no pulo eu imediatamente chamo o Update.
            personagem.AplicarFisica(impulso, ImpulsoVertical, 0, 0, 0, Gravidade, true);
            telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
        }

        public override void Update(int frameAtual)
        {
            // Physics runs before the floor test, so the Y compared is the one after this frame's
            // movement.
            personagem.AtualizarFisica();

            // Landing
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                // The switch, spark and sound all happen in the same frame the floor line is
                // reached or passed.
                personagem.ControladorEstados.TrocarEstado("Pousando");
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
