/*
 * Runs a short forward jump for Lourenco. On entry it gives control, marks the character airborne,
 * and applies horizontal and vertical impulses with gravity from the constant table. Each frame
 * advances physics until the character reaches the ground, where the state switches to "Pousando".
 * The horizontal impulse grows when the character was already moving the way it faces. Entry adds
 * a jump spark and the "Pulo Fraco" sound, and landing adds a landing spark and sound.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Personagens;
using Zalvovo.TrafMinimal.Sparks;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoPulandoFrenteBaixo : EstadoPersonagem
    {
        public EstadoPulandoFrenteBaixo(Personagem personagem)
            : base("PulandoFrenteBaixo", "PuloLeve", personagem)
        {
            
        }

        //-----

        private float Gravidade
        {
            get
            {
                return Constantes.Lourenco.Float("PulandoFrenteBaixo.Gravidade");
            }
        }

        private float ImpulsoHorizontal
        {
            get
            {
                return Constantes.Lourenco.Float("PulandoFrenteBaixo.ImpulsoHorizontal");
            }
        }

        private float ImpultoVertical
        {
            get
            {
                return Constantes.Lourenco.Float("PulandoFrenteBaixo.ImpultoVertical");
            }
        }

        private float MultiplicadorDash
        {
            get
            {
                return Constantes.Lourenco.Float("PulandoFrenteBaixo.MultiplicadorDash");
            }
        }

        //-----

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string> { "Especial1NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "TrafNoAr", "PuloParedeDaDireita", "PuloParedeDaEsquerda" };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = false;

            var impulsoHorizontal = ImpulsoHorizontal;

            // Moving the same way the character faces means facing right with positive X velocity,
            // or facing left with negative X velocity; that multiplies the impulse by
            // MultiplicadorDash. Standing still or moving backward keeps the plain value. Example:
            // impulse 5, multiplier 1.4, facing left at X velocity -2 gives 7.
            if((personagem.ViradoParaDireita && personagem.Velocidade.X > 0) || (!personagem.ViradoParaDireita && personagem.Velocidade.X < 0))
                impulsoHorizontal *= MultiplicadorDash;

            personagem.AplicarFisica(impulsoHorizontal, ImpultoVertical, 0, 0, 0f, Gravidade, true);

            telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // The state stays while Y is below AlturaChao. Example: with AlturaChao 400, Y 398
            // returns, and Y 401 switches to Pousando.
            if(personagem.Posicao.Y < cenario.AlturaChao)            
                return;

            personagem.ControladorEstados.TrocarEstado("Pousando");

            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }
    }
}
